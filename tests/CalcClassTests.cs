using System;
using System.Globalization;
using System.Threading;
using NUnit.Framework;

namespace memoCalc.Tests
{
    /// <summary>
    /// CalcClass's own rules, fed tokens as MainForm hands them on.
    /// </summary>
    [TestFixture]
    public class CalcClassTests
    {
        private MainForm form;
        private CalcClass cl;

        [SetUp]
        public void SetUp()
        {
            // ru-RU makes the comma the decimal separator, which the expected strings such as
            // "4,5" rely on.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            form = new MainForm();
            cl = new CalcClass(form);
        }

        [TearDown]
        public void TearDown()
        {
            form.Dispose();
        }

        /// <summary>
        /// Feeds the tokens in order, then returns what NumCount gives as a string.
        /// </summary>
        private string Count(params string[] tokens)
        {
            foreach (string token in tokens)
                cl.AddToken(token);
            return cl.NumCount();
        }

        [Test]
        public void ChainRunsLeftToRight()
        {
            // Operators apply left to right with no precedence: (2+3)*4 is 20, not 14.
            Assert.AreEqual("20", Count("2", "+", "3", "*", "4"));
            Assert.AreEqual("6", Count("9", "Sqrt", "+", "3"));
        }

        [Test]
        public void CommaAndDotDecimalsBothRead()
        {
            Assert.AreEqual("4,5", Count("1,5", "*", "3.0"));
        }

        [Test]
        public void EmptyOperandsAreSkipped()
        {
            Assert.AreEqual("5", Count("", "+", "5"));
            Assert.AreEqual("5", Count("5", "+", ""));
        }

        [Test]
        public void ZeroDivisorsGiveInfinity()
        {
            // Double arithmetic throws nothing on a zero divisor, and the expected text comes from
            // ToString so it matches the culture's infinity symbol.
            Assert.AreEqual(double.PositiveInfinity.ToString(), Count("1", "/", "0"));
            Assert.AreEqual(double.PositiveInfinity.ToString(), Count("0", "1/x"));
        }

        [Test]
        public void SqrtOfNegativeGivesNaN()
        {
            Assert.AreEqual(double.NaN.ToString(), Count("-4", "Sqrt"));
        }
    }
}
