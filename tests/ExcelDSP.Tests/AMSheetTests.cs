using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ExcelDSP.Tests
{
    [Collection("workbook")]
    public class AMSheetTests
    {
        private readonly OpenWorkbook book;
        private AM am => book.AM;

        public AMSheetTests(OpenWorkbook book) { this.book = book; }

        [Fact]
        public void InitializeWritesTheDefaults()
        {
            book.Click(am, "buttonInitialize", DialogResult.OK);
            Assert.Equal(440.0, book.Num(am, "C3"));
            Assert.Equal(0.0, book.Num(am, "C4"));
            Assert.Equal(10.0, book.Num(am, "C5"));
            Assert.Equal(1024.0, book.Num(am, "C6"));
            Assert.Equal(10000.0, book.Num(am, "C8"));
            Assert.Equal(44100.0, book.Num(am, "C9"));
        }

        [Fact]
        public void GenerateWritesTheCosine()
        {
            book.Click(am, "buttonInitialize", DialogResult.OK);
            var t0 = DateTime.Now;
            Assert.Empty(book.Click(am, "buttonGenSrc"));
            Console.WriteLine("gen took " + (DateTime.Now - t0));
            var src = book.Column(am, 'F', 10, 1024);
            for (int i = 0; i < 1024; i++)
                Assert.Equal(Math.Cos(2 * Math.PI * 440 * i / 44100), src[i], 9);
            Assert.True(book.Enabled(am, "buttonModDSB"));
        }
    }
}
