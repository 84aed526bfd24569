/*
 * Runs a small calculator window. Keypad buttons and keys typed into the display box build the
 * current operand in strNum, and operators pass it to a CalcClass instance as tokens, followed by
 * the operator text. Equals, Enter and the one-operand buttons ask CalcClass.NumCount for a result
 * string, which becomes both the display text and the new operand, so a further operator chains on
 * it. The itag field records whether the last step was an operator (1) or a result (13), so the
 * next digit first clears the display, and emptying the display also empties strNum through the
 * TextChanged handler. A context menu on the display hides or shows the history and keypad,
 * resizing the window, copies the display to the clipboard, or opens the about form.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace memoCalc
{
    public class MainForm : Form
    {
        private IContainer components;
        public ListBox listLog;
        private ContextMenuStrip contMenu;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private Panel PanelKbd;
        private Button btSQRT;
        private Button bt1x;
        private Button btPlusMinus;
        private Button btMultiply;
        private Button btDivide;
        private Button btMinus;
        private Button btPlus;
        private Button btClear;
        private Button btCount;
        private Button btDot;
        private Button btNum0;
        private Button btNum9;
        private Button btNum8;
        private Button btNum7;
        private Button btNum6;
        private Button btNum5;
        private Button btNum4;
        private Button btNum3;
        private Button btNum2;
        private Button btNum1;
        private Panel PanelCalc;
        private Label lab1;
        private TextBox txtWatch;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem3;

        /// <summary>
        /// The operand being typed, kept apart from the display text: it is what the operator and
        /// equals paths pass to CalcClass.AddToken, and it is emptied whenever the display becomes
        /// empty.
        /// </summary>
        private String strNum = "";
        /// <summary>
        /// Created in MainForm_Load with this form as argument; every operator, equals and
        /// one-operand handler calls it, so none of them may run before Load.
        /// </summary>
        private CalcClass cl;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItem4;
        /// <summary>
        /// Input state: 0 while typing, 1 after an operator, 13 after a result. Either non-zero
        /// value makes the next digit clear the display before it is appended.
        /// </summary>
        private int itag;

        /// <summary>
        /// Win32 HideCaret, used by txtWatchFocus to hide the text cursor in the display after each
        /// focus change.
        /// </summary>
        [DllImport("user32", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing ) {
                if ( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
        	this.components = new System.ComponentModel.Container();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        	this.listLog = new System.Windows.Forms.ListBox();
        	this.contMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        	this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        	this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
        	this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        	this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
        	this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        	this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
        	this.PanelKbd = new System.Windows.Forms.Panel();
        	this.btSQRT = new System.Windows.Forms.Button();
        	this.bt1x = new System.Windows.Forms.Button();
        	this.btPlusMinus = new System.Windows.Forms.Button();
        	this.btMultiply = new System.Windows.Forms.Button();
        	this.btDivide = new System.Windows.Forms.Button();
        	this.btMinus = new System.Windows.Forms.Button();
        	this.btPlus = new System.Windows.Forms.Button();
        	this.btClear = new System.Windows.Forms.Button();
        	this.btCount = new System.Windows.Forms.Button();
        	this.btDot = new System.Windows.Forms.Button();
        	this.btNum0 = new System.Windows.Forms.Button();
        	this.btNum9 = new System.Windows.Forms.Button();
        	this.btNum8 = new System.Windows.Forms.Button();
        	this.btNum7 = new System.Windows.Forms.Button();
        	this.btNum6 = new System.Windows.Forms.Button();
        	this.btNum5 = new System.Windows.Forms.Button();
        	this.btNum4 = new System.Windows.Forms.Button();
        	this.btNum3 = new System.Windows.Forms.Button();
        	this.btNum2 = new System.Windows.Forms.Button();
        	this.btNum1 = new System.Windows.Forms.Button();
        	this.PanelCalc = new System.Windows.Forms.Panel();
        	this.lab1 = new System.Windows.Forms.Label();
        	this.txtWatch = new System.Windows.Forms.TextBox();
        	this.contMenu.SuspendLayout();
        	this.PanelKbd.SuspendLayout();
        	this.PanelCalc.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// listLog
        	// 
        	this.listLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.listLog.CausesValidation = false;
        	this.listLog.HorizontalExtent = 50;
        	this.listLog.ImeMode = System.Windows.Forms.ImeMode.Hangul;
        	this.listLog.Location = new System.Drawing.Point(1, 0);
        	this.listLog.Name = "listLog";
        	this.listLog.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        	this.listLog.Size = new System.Drawing.Size(249, 119);
        	this.listLog.TabIndex = 18;
        	this.listLog.Click += new System.EventHandler(this.listLog_Click);
        	this.listLog.DoubleClick += new System.EventHandler(this.listLog_DoubleClick);
        	// 
        	// contMenu
        	// 
        	this.contMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
        	this.contMenu.BackColor = System.Drawing.SystemColors.Control;
        	this.contMenu.DropShadowEnabled = false;
        	this.contMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.contMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem1,
			this.toolStripMenuItem2,
			this.toolStripSeparator1,
			this.toolStripMenuItem3,
			this.toolStripSeparator2,
			this.toolStripMenuItem4});
        	this.contMenu.Name = "contMenu";
        	this.contMenu.ShowImageMargin = false;
        	this.contMenu.ShowItemToolTips = false;
        	this.contMenu.Size = new System.Drawing.Size(201, 104);
        	// 
        	// toolStripMenuItem1
        	// 
        	this.toolStripMenuItem1.Name = "toolStripMenuItem1";
        	this.toolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
        	this.toolStripMenuItem1.Text = "Скрыть историю вычислений";
        	this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
        	// 
        	// toolStripMenuItem2
        	// 
        	this.toolStripMenuItem2.Name = "toolStripMenuItem2";
        	this.toolStripMenuItem2.Size = new System.Drawing.Size(200, 22);
        	this.toolStripMenuItem2.Text = "Скрыть клавиатуру";
        	this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
        	// 
        	// toolStripSeparator1
        	// 
        	this.toolStripSeparator1.Name = "toolStripSeparator1";
        	this.toolStripSeparator1.Size = new System.Drawing.Size(197, 6);
        	// 
        	// toolStripMenuItem3
        	// 
        	this.toolStripMenuItem3.Name = "toolStripMenuItem3";
        	this.toolStripMenuItem3.Size = new System.Drawing.Size(200, 22);
        	this.toolStripMenuItem3.Text = "Результат в буфер";
        	this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
        	// 
        	// toolStripSeparator2
        	// 
        	this.toolStripSeparator2.Name = "toolStripSeparator2";
        	this.toolStripSeparator2.Size = new System.Drawing.Size(197, 6);
        	// 
        	// toolStripMenuItem4
        	// 
        	this.toolStripMenuItem4.Name = "toolStripMenuItem4";
        	this.toolStripMenuItem4.Size = new System.Drawing.Size(200, 22);
        	this.toolStripMenuItem4.Text = "о программе";
        	this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
        	// 
        	// PanelKbd
        	// 
        	this.PanelKbd.Controls.Add(this.btSQRT);
        	this.PanelKbd.Controls.Add(this.bt1x);
        	this.PanelKbd.Controls.Add(this.btPlusMinus);
        	this.PanelKbd.Controls.Add(this.btMultiply);
        	this.PanelKbd.Controls.Add(this.btDivide);
        	this.PanelKbd.Controls.Add(this.btMinus);
        	this.PanelKbd.Controls.Add(this.btPlus);
        	this.PanelKbd.Controls.Add(this.btClear);
        	this.PanelKbd.Controls.Add(this.btCount);
        	this.PanelKbd.Controls.Add(this.btDot);
        	this.PanelKbd.Controls.Add(this.btNum0);
        	this.PanelKbd.Controls.Add(this.btNum9);
        	this.PanelKbd.Controls.Add(this.btNum8);
        	this.PanelKbd.Controls.Add(this.btNum7);
        	this.PanelKbd.Controls.Add(this.btNum6);
        	this.PanelKbd.Controls.Add(this.btNum5);
        	this.PanelKbd.Controls.Add(this.btNum4);
        	this.PanelKbd.Controls.Add(this.btNum3);
        	this.PanelKbd.Controls.Add(this.btNum2);
        	this.PanelKbd.Controls.Add(this.btNum1);
        	this.PanelKbd.Location = new System.Drawing.Point(1, 154);
        	this.PanelKbd.Name = "PanelKbd";
        	this.PanelKbd.Size = new System.Drawing.Size(249, 131);
        	this.PanelKbd.TabIndex = 26;
        	// 
        	// btSQRT
        	// 
        	this.btSQRT.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btSQRT.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
        	this.btSQRT.ForeColor = System.Drawing.Color.Blue;
        	this.btSQRT.Image = ((System.Drawing.Image)(resources.GetObject("btSQRT.Image")));
        	this.btSQRT.Location = new System.Drawing.Point(204, 32);
        	this.btSQRT.Name = "btSQRT";
        	this.btSQRT.Size = new System.Drawing.Size(45, 35);
        	this.btSQRT.TabIndex = 42;
        	this.btSQRT.UseVisualStyleBackColor = true;
        	this.btSQRT.Click += new System.EventHandler(this.btSQRT_Click);
        	// 
        	// bt1x
        	// 
        	this.bt1x.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.bt1x.ForeColor = System.Drawing.Color.Blue;
        	this.bt1x.Location = new System.Drawing.Point(204, 64);
        	this.bt1x.Name = "bt1x";
        	this.bt1x.Size = new System.Drawing.Size(45, 35);
        	this.bt1x.TabIndex = 41;
        	this.bt1x.Text = "1/x";
        	this.bt1x.UseVisualStyleBackColor = true;
        	this.bt1x.Click += new System.EventHandler(this.bt1x_Click);
        	// 
        	// btPlusMinus
        	// 
        	this.btPlusMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btPlusMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.btPlusMinus.ForeColor = System.Drawing.Color.Blue;
        	this.btPlusMinus.Location = new System.Drawing.Point(51, 96);
        	this.btPlusMinus.Name = "btPlusMinus";
        	this.btPlusMinus.Size = new System.Drawing.Size(45, 35);
        	this.btPlusMinus.TabIndex = 40;
        	this.btPlusMinus.Text = "+/-";
        	this.btPlusMinus.UseVisualStyleBackColor = true;
        	this.btPlusMinus.Click += new System.EventHandler(this.btPlusMinus_Click);
        	// 
        	// btMultiply
        	// 
        	this.btMultiply.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btMultiply.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.btMultiply.ForeColor = System.Drawing.Color.Red;
        	this.btMultiply.Location = new System.Drawing.Point(153, 32);
        	this.btMultiply.Name = "btMultiply";
        	this.btMultiply.Size = new System.Drawing.Size(45, 35);
        	this.btMultiply.TabIndex = 39;
        	this.btMultiply.Text = "*";
        	this.btMultiply.UseVisualStyleBackColor = true;
        	this.btMultiply.Click += new System.EventHandler(this.btMultiply_Click);
        	// 
        	// btDivide
        	// 
        	this.btDivide.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btDivide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.btDivide.ForeColor = System.Drawing.Color.Red;
        	this.btDivide.Location = new System.Drawing.Point(153, 0);
        	this.btDivide.Name = "btDivide";
        	this.btDivide.Size = new System.Drawing.Size(45, 35);
        	this.btDivide.TabIndex = 38;
        	this.btDivide.Text = "/";
        	this.btDivide.UseVisualStyleBackColor = true;
        	this.btDivide.Click += new System.EventHandler(this.btDivide_Click);
        	// 
        	// btMinus
        	// 
        	this.btMinus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.btMinus.ForeColor = System.Drawing.Color.Red;
        	this.btMinus.Location = new System.Drawing.Point(153, 64);
        	this.btMinus.Name = "btMinus";
        	this.btMinus.Size = new System.Drawing.Size(45, 35);
        	this.btMinus.TabIndex = 37;
        	this.btMinus.Text = "-";
        	this.btMinus.UseVisualStyleBackColor = true;
        	this.btMinus.Click += new System.EventHandler(this.btMinus_Click);
        	// 
        	// btPlus
        	// 
        	this.btPlus.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.btPlus.ForeColor = System.Drawing.Color.Red;
        	this.btPlus.Location = new System.Drawing.Point(153, 96);
        	this.btPlus.Name = "btPlus";
        	this.btPlus.Size = new System.Drawing.Size(45, 35);
        	this.btPlus.TabIndex = 36;
        	this.btPlus.Text = "+";
        	this.btPlus.UseVisualStyleBackColor = true;
        	this.btPlus.Click += new System.EventHandler(this.btPlus_Click);
        	// 
        	// btClear
        	// 
        	this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btClear.ForeColor = System.Drawing.Color.Red;
        	this.btClear.Location = new System.Drawing.Point(204, 0);
        	this.btClear.Name = "btClear";
        	this.btClear.Size = new System.Drawing.Size(45, 35);
        	this.btClear.TabIndex = 35;
        	this.btClear.Text = "C";
        	this.btClear.UseVisualStyleBackColor = true;
        	this.btClear.Click += new System.EventHandler(this.btClear_Click);
        	// 
        	// btCount
        	// 
        	this.btCount.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.btCount.ForeColor = System.Drawing.Color.Red;
        	this.btCount.Location = new System.Drawing.Point(204, 96);
        	this.btCount.Name = "btCount";
        	this.btCount.Size = new System.Drawing.Size(45, 35);
        	this.btCount.TabIndex = 34;
        	this.btCount.Text = "=";
        	this.btCount.UseVisualStyleBackColor = true;
        	this.btCount.Click += new System.EventHandler(this.btCount_Click);
        	// 
        	// btDot
        	// 
        	this.btDot.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.btDot.ForeColor = System.Drawing.Color.Blue;
        	this.btDot.Location = new System.Drawing.Point(102, 96);
        	this.btDot.Name = "btDot";
        	this.btDot.Size = new System.Drawing.Size(45, 35);
        	this.btDot.TabIndex = 33;
        	this.btDot.Text = ".";
        	this.btDot.UseVisualStyleBackColor = true;
        	this.btDot.Click += new System.EventHandler(this.btDot_Click);
        	// 
        	// btNum0
        	// 
        	this.btNum0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum0.ForeColor = System.Drawing.Color.Blue;
        	this.btNum0.Location = new System.Drawing.Point(0, 96);
        	this.btNum0.Name = "btNum0";
        	this.btNum0.Size = new System.Drawing.Size(45, 35);
        	this.btNum0.TabIndex = 32;
        	this.btNum0.Text = "0";
        	this.btNum0.UseVisualStyleBackColor = true;
        	this.btNum0.Click += new System.EventHandler(this.btNum0_Click);
        	// 
        	// btNum9
        	// 
        	this.btNum9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum9.ForeColor = System.Drawing.Color.Blue;
        	this.btNum9.Location = new System.Drawing.Point(102, 65);
        	this.btNum9.Name = "btNum9";
        	this.btNum9.Size = new System.Drawing.Size(45, 35);
        	this.btNum9.TabIndex = 31;
        	this.btNum9.Text = "9";
        	this.btNum9.UseVisualStyleBackColor = true;
        	this.btNum9.Click += new System.EventHandler(this.btNum9_Click);
        	// 
        	// btNum8
        	// 
        	this.btNum8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum8.ForeColor = System.Drawing.Color.Blue;
        	this.btNum8.Location = new System.Drawing.Point(51, 65);
        	this.btNum8.Name = "btNum8";
        	this.btNum8.Size = new System.Drawing.Size(45, 35);
        	this.btNum8.TabIndex = 30;
        	this.btNum8.Text = "8";
        	this.btNum8.UseVisualStyleBackColor = true;
        	this.btNum8.Click += new System.EventHandler(this.btNum8_Click);
        	// 
        	// btNum7
        	// 
        	this.btNum7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum7.ForeColor = System.Drawing.Color.Blue;
        	this.btNum7.Location = new System.Drawing.Point(0, 65);
        	this.btNum7.Name = "btNum7";
        	this.btNum7.Size = new System.Drawing.Size(45, 35);
        	this.btNum7.TabIndex = 29;
        	this.btNum7.Text = "7";
        	this.btNum7.UseVisualStyleBackColor = true;
        	this.btNum7.Click += new System.EventHandler(this.btNum7_Click);
        	// 
        	// btNum6
        	// 
        	this.btNum6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum6.ForeColor = System.Drawing.Color.Blue;
        	this.btNum6.Location = new System.Drawing.Point(102, 32);
        	this.btNum6.Name = "btNum6";
        	this.btNum6.Size = new System.Drawing.Size(45, 35);
        	this.btNum6.TabIndex = 28;
        	this.btNum6.Text = "6";
        	this.btNum6.UseVisualStyleBackColor = true;
        	this.btNum6.Click += new System.EventHandler(this.btNum6_Click);
        	// 
        	// btNum5
        	// 
        	this.btNum5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum5.ForeColor = System.Drawing.Color.Blue;
        	this.btNum5.Location = new System.Drawing.Point(51, 32);
        	this.btNum5.Name = "btNum5";
        	this.btNum5.Size = new System.Drawing.Size(45, 35);
        	this.btNum5.TabIndex = 27;
        	this.btNum5.Text = "5";
        	this.btNum5.UseVisualStyleBackColor = true;
        	this.btNum5.Click += new System.EventHandler(this.btNum5_Click);
        	// 
        	// btNum4
        	// 
        	this.btNum4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum4.ForeColor = System.Drawing.Color.Blue;
        	this.btNum4.Location = new System.Drawing.Point(0, 32);
        	this.btNum4.Name = "btNum4";
        	this.btNum4.Size = new System.Drawing.Size(45, 35);
        	this.btNum4.TabIndex = 26;
        	this.btNum4.Text = "4";
        	this.btNum4.UseVisualStyleBackColor = true;
        	this.btNum4.Click += new System.EventHandler(this.btNum4_Click);
        	// 
        	// btNum3
        	// 
        	this.btNum3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum3.ForeColor = System.Drawing.Color.Blue;
        	this.btNum3.Location = new System.Drawing.Point(102, 0);
        	this.btNum3.Name = "btNum3";
        	this.btNum3.Size = new System.Drawing.Size(45, 35);
        	this.btNum3.TabIndex = 25;
        	this.btNum3.Text = "3";
        	this.btNum3.UseVisualStyleBackColor = true;
        	this.btNum3.Click += new System.EventHandler(this.btNum3_Click);
        	// 
        	// btNum2
        	// 
        	this.btNum2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum2.ForeColor = System.Drawing.Color.Blue;
        	this.btNum2.Location = new System.Drawing.Point(51, 0);
        	this.btNum2.Name = "btNum2";
        	this.btNum2.Size = new System.Drawing.Size(45, 35);
        	this.btNum2.TabIndex = 24;
        	this.btNum2.Text = "2";
        	this.btNum2.UseVisualStyleBackColor = true;
        	this.btNum2.Click += new System.EventHandler(this.btNum2_Click);
        	// 
        	// btNum1
        	// 
        	this.btNum1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
        	this.btNum1.ForeColor = System.Drawing.Color.Blue;
        	this.btNum1.Location = new System.Drawing.Point(0, 0);
        	this.btNum1.Name = "btNum1";
        	this.btNum1.Size = new System.Drawing.Size(45, 35);
        	this.btNum1.TabIndex = 23;
        	this.btNum1.Text = "1";
        	this.btNum1.UseVisualStyleBackColor = true;
        	this.btNum1.Click += new System.EventHandler(this.btNum1_Click);
        	// 
        	// PanelCalc
        	// 
        	this.PanelCalc.Controls.Add(this.lab1);
        	this.PanelCalc.Controls.Add(this.txtWatch);
        	this.PanelCalc.Location = new System.Drawing.Point(1, 125);
        	this.PanelCalc.Name = "PanelCalc";
        	this.PanelCalc.Size = new System.Drawing.Size(249, 23);
        	this.PanelCalc.TabIndex = 27;
        	// 
        	// lab1
        	// 
        	this.lab1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        	this.lab1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.lab1.ForeColor = System.Drawing.Color.Green;
        	this.lab1.Location = new System.Drawing.Point(0, 0);
        	this.lab1.Name = "lab1";
        	this.lab1.Size = new System.Drawing.Size(34, 23);
        	this.lab1.TabIndex = 26;
        	this.lab1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// txtWatch
        	// 
        	this.txtWatch.BackColor = System.Drawing.SystemColors.Window;
        	this.txtWatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.txtWatch.ContextMenuStrip = this.contMenu;
        	this.txtWatch.Cursor = System.Windows.Forms.Cursors.IBeam;
        	this.txtWatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        	this.txtWatch.HideSelection = false;
        	this.txtWatch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.txtWatch.Location = new System.Drawing.Point(35, 0);
        	this.txtWatch.Name = "txtWatch";
        	this.txtWatch.RightToLeft = System.Windows.Forms.RightToLeft.No;
        	this.txtWatch.ShortcutsEnabled = false;
        	this.txtWatch.Size = new System.Drawing.Size(214, 23);
        	this.txtWatch.TabIndex = 25;
        	this.txtWatch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        	this.txtWatch.Click += new System.EventHandler(this.txtWatch_Click);
        	this.txtWatch.TextChanged += new System.EventHandler(this.txtWatch_TextChanged);
        	this.txtWatch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWatch_KeyPress);
        	// 
        	// MainForm
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(251, 286);
        	this.Controls.Add(this.listLog);
        	this.Controls.Add(this.PanelKbd);
        	this.Controls.Add(this.PanelCalc);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.MaximizeBox = false;
        	this.Name = "MainForm";
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        	this.Text = "memoCalc";
        	this.Load += new System.EventHandler(this.MainForm_Load);
        	this.Shown += new System.EventHandler(this.MainForm_Shown);
        	this.contMenu.ResumeLayout(false);
        	this.PanelKbd.ResumeLayout(false);
        	this.PanelCalc.ResumeLayout(false);
        	this.PanelCalc.PerformLayout();
        	this.ResumeLayout(false);
        }
        #endregion

        public MainForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            // Mono gives every TextBox an edit menu that wins over contMenu; on Windows it is already empty.
            txtWatch.ContextMenu = null;
        }

        void MainForm_Load(object sender, EventArgs e)
        {
            // The form hands itself to CalcClass; until this runs cl is null.
            cl = new CalcClass(this);
        }

        #region код событий кнопок, реализация исчисления
        /// <summary>
        /// Each digit button passes its own caption, so the digit entered is whatever Text the
        /// designer gave that button.
        /// </summary>
        void btNum1_Click(object sender, EventArgs e)
        {
            enterNum(btNum1.Text);
        }
        void btNum2_Click(object sender, EventArgs e)
        {
            enterNum(btNum2.Text);
        }
        void btNum3_Click(object sender, EventArgs e)
        {
            enterNum(btNum3.Text);
        }
        void btNum4_Click(object sender, EventArgs e)
        {
            enterNum(btNum4.Text);
        }
        void btNum5_Click(object sender, EventArgs e)
        {
            enterNum(btNum5.Text);
        }
        void btNum6_Click(object sender, EventArgs e)
        {
            enterNum(btNum6.Text);
        }
        void btNum7_Click(object sender, EventArgs e)
        {
            enterNum(btNum7.Text);
        }
        void btNum8_Click(object sender, EventArgs e)
        {
            enterNum(btNum8.Text);
        }
        void btNum9_Click(object sender, EventArgs e)
        {
            enterNum(btNum9.Text);
        }
        void btMinus_Click(object sender, EventArgs e)
        {
            enterAction(btMinus.Text);
        }

        void btNum0_Click(object sender, EventArgs e)
        {
            enterNum(btNum0.Text);
        }
        void btDot_Click(object sender, EventArgs e)
        {
            // The dot button passes a literal rather than its caption and, unlike a typed dot, is
            // not checked against an existing dot or an empty display.
            enterNum(".");
        }
        void btPlus_Click(object sender, EventArgs e)
        {
            enterAction(btPlus.Text);
        }

        void btPlusMinus_Click(object sender, EventArgs e)
        {
            // One-operand operation: the current operand and the "+/-" token are queued, then
            // NumCount evaluates at once, the result becomes both display and operand, and the
            // history gets CalcClass.LineLog.
            enterActionKb("+/-");
            String s = cl.NumCount();
            txtWatch.Text = s;
            strNum = s;
            listLog.Items.Add(cl.LineLog);
            lab1.Text = "+/-";
            itag = 13;
        }

        void btCount_Click(object sender, EventArgs e)
        {
            // Equals from the button queues the last operand and evaluates; the result stays in
            // strNum so a following operator chains on it. Unlike the Enter key, this path adds
            // nothing to listLog.
            cl.AddToken(strNum);
            String s = cl.NumCount();
            txtWatch.Text = s;
            strNum = s;
            lab1.Text = "=";
            itag = 13;
        }
        void btDivide_Click(object sender, EventArgs e)
        {
            enterAction(btDivide.Text);
        }
        void btMultiply_Click(object sender, EventArgs e)
        {
            enterAction(btMultiply.Text);
        }

        private void enterNum(string num)
        {
            // After an operator or a result the display is cleared so the digit starts a new operand.
            if (itag == 1 || itag == 13) {
                txtWatch.Clear(); itag = 0;
            }
            // Display and strNum grow together; if the display was just cleared above, TextChanged
            // has already emptied strNum, so the digit starts a fresh operand.
            txtWatch.Text += num;
            strNum += num;
            txtWatchFocus();
        }
        /// <summary>
        /// Keyboard variant: the TextBox inserts the typed key itself, so only strNum is updated
        /// here; an empty string leaves it unchanged but still refocuses.
        /// </summary>
        void enterNumKb(string num) {
            strNum += num;
            txtWatchFocus();
        }
        /// <summary>
        /// The finished operand, then the operator, go to CalcClass in that order. Example:
        /// pressing 1, 2 then + sends "12" and "+", the display keeps 12 and lab1 shows +.
        /// </summary>
        private void enterAction(string tag)
        {
            cl.AddToken(strNum);
            cl.AddToken(tag);
            lab1.Text = tag;
            txtWatch.Text = strNum;
            strNum = "";
            txtWatchFocus();
            itag = 1;
        }
        /// <summary>
        /// Keyboard and one-operand variant; it leaves the display text alone, because the key
        /// handler or the calling button handler sets it afterwards.
        /// </summary>
        private void enterActionKb(string tag)
        {
            cl.AddToken(strNum);
            cl.AddToken(tag);
            strNum = ""; lab1.Text = tag;
            itag = 1;
            txtWatchFocus();
        }

        private void txtWatch_TextChanged(object sender, EventArgs e)
        {
            // Every path that empties the display (the C button, a clear before a new operand, the
            // user deleting all text) thus also drops the partly typed operand.
            if (txtWatch.Text == "")
            {
                strNum = "";
            }

        }

        void btClear_Click(object sender, EventArgs e)
        {
            // Clearing the display resets strNum through txtWatch_TextChanged; tokens already
            // queued in CalcClass are not touched here.
            lab1.Text = ""; txtWatch.Clear(); txtWatchFocus();
        }
        #endregion

        //обработка ввода с клавиатуры
        void txtWatch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // After a keyboard operator the previous operand is still shown; the next key wipes it
            // so the new operand starts empty, which also resets strNum.
            if (itag == 1) {
                txtWatch.Text = ""; itag = 0;
            }

            // Operator keys queue the operand and the operator; the operator character is then
            // marked handled below, so it never appears in the box.
            if (e.KeyChar == '*' || e.KeyChar == '+' || e.KeyChar == '-' || e.KeyChar == '/')
            {
                enterActionKb(e.KeyChar.ToString());
            }
            else if (itag == 13) {
                txtWatch.Clear();itag =0;
            }
            // Enter (char 13) evaluates like equals and also logs CalcClass.LineLog; the character
            // itself is then marked handled below.
            if (e.KeyChar == 13)
            {
                cl.AddToken(strNum);
                String s = cl.NumCount();
                txtWatch.Text = s;
                strNum = s;
                listLog.Items.Add(cl.LineLog);
                lab1.Text = "=";
                itag = 13;
            }// enter
            // A key is rejected unless it is a digit, or a dot while the box holds text without a
            // dot. Example: with "3" shown, a dot passes; with "3.1" or an empty box it is
            // dropped.
            if (Char.IsDigit(e.KeyChar) == false &&
                (e.KeyChar != '.' || ((TextBox)sender).Text.IndexOf(".") != -1 ||
                 ((TextBox)sender).Text.Length == 0)) // повторная или первая точка
            {
                if (e.KeyChar != 8) //Backspace
                {
                    e.Handled = true;
                }
            }
            // strNum takes a key only when the box takes it; Backspace takes back its last character.
            if (e.KeyChar == 8 && strNum.Length > 0)
                strNum = strNum.Remove(strNum.Length - 1);
            // Only an accepted, non-Backspace key reaches strNum, keeping it equal to what the box
            // will show once the key is inserted.
            enterNumKb(e.Handled || e.KeyChar == 8 ? "" : e.KeyChar.ToString());
        }

        void MainForm_Shown(object sender, EventArgs e)
        {
            // Puts focus, with the caret hidden, in the display as soon as the window first
            // appears.
            txtWatchFocus();
        }

        void btSQRT_Click(object sender, EventArgs e)
        {
            // Square root follows the same pattern as +/-, with the "Sqrt" token and √ shown as
            // the operation label.
            enterActionKb("Sqrt");
            String s = cl.NumCount();
            txtWatch.Text = s;
            strNum = s;
            listLog.Items.Add(cl.LineLog);
            lab1.Text = "√";
            itag = 13;
        }

        void bt1x_Click(object sender, EventArgs e)
        {
            // Reciprocal follows the same pattern with the "1/x" token.
            enterActionKb("1/x");
            String s = cl.NumCount();
            txtWatch.Text = s;
            strNum = s;
            listLog.Items.Add(cl.LineLog);
            lab1.Text = "1/x";
            itag = 13;
        }

        // выбираем значеие из истории, переносим в значение вычислений
        void listLog_DoubleClick(object sender, EventArgs e)
        {
            // listLog.Text is the text of the selected history line.
            string sItem = listLog.Text;
            double d;
            NumberStyles styles = NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign;
            // A line that is not a number (an operator, " = ", an empty line) fails to parse and the
            // double-click does nothing. With no item selected the text is empty and also fails.
            if (Double.TryParse(sItem, styles, CultureInfo.CreateSpecificCulture("ru-RU"), out d) == true)
            {// if true - ок
               // The selected text itself, not the parsed value d, becomes the operand; itag 0
               // lets further digits append to it.
               strNum = listLog.Text;
               txtWatch.Text = strNum ; itag = 0;
               txtWatchFocus();
            }

        }

        #region Контекстное меню (скрыть/раскрыть панели)

        void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Hiding the history shrinks the window by the list's height and moves both panels up
            // by the same amount; showing it reverses both, and the item caption flips between its
            // hide and show wording.
            if ( listLog.Visible)
            {
                listLog.Visible = false; 
                this.Height = this.Height - listLog.Size.Height;
                PanelKbd.Top -= listLog.Size.Height;
                PanelCalc.Top -= listLog.Size.Height;
                toolStripMenuItem1.Text = "Показать историю вычислений";
            }
            else
            {
                listLog.Visible = true; this.Height = this.Height + listLog.Size.Height;
                PanelKbd.Top += listLog.Size.Height;
                PanelCalc.Top += listLog.Size.Height;
                toolStripMenuItem1.Text = "Скрыть историю вычислений";
            }
        }

        void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // The keypad is the lowest panel, so only the window height changes; nothing above it
            // has to move.
            if (PanelKbd.Visible)
            {
                PanelKbd.Visible = false;
                this.Height = this.Height - PanelKbd.Size.Height;
                toolStripMenuItem2.Text = "Показать клавиатуру";
            }
            else
            {
                PanelKbd.Visible = true; this.Height = this.Height + PanelKbd.Size.Height;
                toolStripMenuItem2.Text = "Скрыть клавиатуру";
            }
        }
        #endregion

        // - расфокусируем listLog, фокус в textBox, скрываем каретку
        private void txtWatchFocus()
        {
            // The selection is collapsed to the end so typed keys append instead of replacing
            // selected text.
            txtWatch.SelectionLength = 0; txtWatch.SelectionStart = txtWatch.Text.Length;
            // The caret is hidden again after each Focus call; the colors mark the display as the
            // active area and dim the history.
            txtWatch.Focus();HideCaret(txtWatch.Handle); 
            txtWatch.ForeColor = SystemColors.MenuHighlight; listLog.ForeColor = SystemColors.ControlDark; 
        }
        void txtWatch_Click(object sender, EventArgs e)
        {
            txtWatchFocus();
        }

        void listLog_Click(object sender, EventArgs e)
        {
            // Reverses the highlight set by txtWatchFocus to show that the history list is the
            // active area.
            txtWatch.ForeColor = SystemColors.ControlDark; listLog.ForeColor = SystemColors.MenuHighlight; 
        }
        void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Copies the display text, whether a result or a half-typed operand.
            Clipboard.SetDataObject(txtWatch.Text);
        }
        void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Opened modeless, so the calculator stays usable; each click opens a new about
            // window.
            new FormAbout().Show();
        }
    }
}
