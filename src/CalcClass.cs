using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace memoCalc
{
    public class CalcClass
    {

        private double calcanswer;
        private string lineLog = "";
        public string LineLog { get { return lineLog; } }
        String[] Operators = {"+","-","/","*","+/-","Sqrt", "1/x"};

        protected MainForm frm;
        List<string> tokens = new List<string>();
        public CalcClass(MainForm Frm) { frm = Frm; }
        string error = "";

        public void AddToken(string token)
        {
            tokens.Add(token);
        }
        public double StringAsDouble(string s)
        {
            // Commas become the invariant '.', so "1,5" and "1.5" both read as 1.5. Text that is
            // not a number throws FormatException.
            return Double.Parse(s.Replace(",", CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator), CultureInfo.InvariantCulture);
        }
        public string NumCount()
        {
            calcanswer = 0;
            double operand = 0;
            lineLog = "";
            string operat = "";
            int tokenCount = tokens.Count;
            try
            {
                // The first token is the starting value. If the list is empty or that token does
                // not parse, the exception is swallowed and the start stays 0.
                calcanswer = StringAsDouble(tokens[0]);
                frm.listLog.Items.Add(calcanswer.ToString());
                // Selecting the last item scrolls the log to it. Resetting to -1 then leaves
                // nothing highlighted.
                frm.listLog.SelectedIndex = frm.listLog.Items.Count - 1;
                frm.listLog.SelectedIndex = -1;
            }
            catch (Exception ) { }
            int number = 0;
            for (int t = 1; t < tokenCount; t++)
            {

                // Any token that is not an integer is taken as an operator, and t then moves on to
                // the token after it as its operand, unless that token is an operator too. Example:
                // "3","+","4" gives operat "+", then 3 + 4 = 7.
                if (!int.TryParse(tokens[t], out number))
                {

                    //работа над оператором
                    operat = GetOperator(tokens[t]);
                    if (t + 1 == tokenCount || GetOperator(tokens[t + 1]) == "") t++;
                    //работа над оператором

                }
                // When an operator is the last token or another operator follows it, it runs with
                // the previous operand. The unary operators ignore that operand, so "Sqrt" still works.
                if (t < tokenCount && GetOperator(tokens[t]) == "")
                {
                    //работа над цифрой
                    if (IsNumber(tokens[t]))
                    {
                        operand = StringAsDouble(tokens[t]);

                        //отправка данных в основную часть вычисления
                        calcanswer = Main_action(operand, operat);
                        //отправка данных в основную часть вычисления

                        frm.listLog.Items.Add(operat);
                        frm.listLog.Items.Add(operand);
                        frm.listLog.SelectedIndex = frm.listLog.Items.Count - 1;
                        frm.listLog.SelectedIndex = -1;
                    }
                    //работа над цифрой
                }
                else
                {
                    //отправка данных в основную часть вычисления
                    calcanswer = Main_action(operand, operat);
                    //отправка данных в основную часть вычисления
                    frm.listLog.Items.Add(operat);
                    frm.listLog.SelectedIndex = frm.listLog.Items.Count - 1;
                    frm.listLog.SelectedIndex = -1;
                }
            }
            frm.listLog.Items.Add(" = ");
            frm.listLog.Items.Add(calcanswer.ToString());
            frm.listLog.SelectedIndex = frm.listLog.Items.Count - 1;
            frm.listLog.SelectedIndex = -1;
            // Clearing the tokens makes the next calculation start from an empty list.
            tokens.Clear();
            return calcanswer.ToString();
        }
        /// <summary>
        /// Reports whether the tag parses as a number by the same rules as StringAsDouble.
        /// </summary>
        private bool IsNumber(string tag)
        {
            bool isNumeric = false;
            try
            {
                // для одного числа понимает, что число
                StringAsDouble(tag);
                isNumeric = true;
            }
            catch (Exception ee)
            {
                error = ee.ToString();
                isNumeric = false;
            }

            return isNumeric;
        }
        /// <summary>
        /// An unknown tag gives "", and Main_action then leaves calcanswer unchanged.
        /// </summary>
        private string GetOperator(string tag)
        {
            string mOper = "";
            foreach (string oper in Operators)
            {
                if (tag == oper)
                {
                    mOper = oper;
                    break;
                }
                else
                    mOper = "";
            }

            return mOper;
        }
        /// <summary>
        /// Applies one operator to the running total. This is double arithmetic, so dividing by 0
        /// or "1/x" of 0 gives Infinity or NaN rather than throwing. Sqrt of a negative total gives
        /// NaN.
        /// </summary>
        private double Main_action(double num, string action)
        {
            if (action != "")
            {
                switch (action)
                {
                    case "+":
                        calcanswer += num;
                        break;
                    case "-":
                        calcanswer -= num;
                        break;
                    case "/":
                        calcanswer /= num;
                        break;
                    case "*":
                        calcanswer *= num;
                        break;
                    case "+/-":
                        calcanswer *= -1;
                        break;
                    case "Sqrt":
                        calcanswer = Math.Sqrt(calcanswer);
                        break;
                    case "1/x":
                        calcanswer = 1 / calcanswer;
                        break;
                }
                action = "";
            }


                       return calcanswer;
        }
    }
}
