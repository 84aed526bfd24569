/*
 * Stand-in for Windows' user32 library, for running memoCalc under Mono on Linux.
 * It holds only HideCaret, the one user32 call that MainForm makes. There is no
 * Windows caret here to hide, so the call answers nonzero (success), as user32 does.
 * The build compiles it to libuser32.so beside memoCalc.exe.
 */
int HideCaret(void *hWnd)
{
    (void)hWnd;
    return 1;
}
