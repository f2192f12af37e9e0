using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Xunit;

namespace H0807MTA.Tests
{
    // The range screen as the program joins it: boxes, leave/keys wired to the host's handlers.
    public class RangeFormTests
    {
        // Closing day 20 hides the date From and ends the range on the 20th; 31 becomes 99 (month
        // end); 0 shows both date boxes again.
        [Fact]
        public void ClosingDayOnLeave()
        {
            TestHost.NewDatabase();
            TestHost.Run(f => {
                f.txt年月From.Text = "2024/05";
                f.txtレポートFrom.Text = "20";
                TestHost.Leave(f.txtレポートFrom);
                Assert.False(f.txt日付From.Visible);
                Assert.Equal("2024/05/20", f.txt日付To.Text);

                f.txtレポートFrom.Text = "31";
                TestHost.Leave(f.txtレポートFrom);
                Assert.Equal("99", f.txtレポートFrom.Text);
                Assert.Equal("2024/05/31", f.txt日付To.Text);

                f.txtレポートFrom.Text = "0";
                TestHost.Leave(f.txtレポートFrom);
                Assert.True(f.txt日付From.Visible);
                Assert.True(f.txt日付To.Visible);
            });
        }

        // F3 puts every box back to its start value (month and dates: the current month).
        [Fact]
        public void CancelRestoresStartValues()
        {
            TestHost.NewDatabase();
            TestHost.Run(f => {
                int intYm = ModH0807MTAA_Main.gobjCommDB.mintSYSDATE / 100;
                f.txt年月From.Text = "2024/05";
                f.txtレポートFrom.Text = "20";
                TestHost.Leave(f.txtレポートFrom);
                f.txt仕入先From.Text = "5";
                f.txt仕入先To.Text = "7";

                TestHost.Key(f, Keys.F3);
                Assert.Equal(Strings.Format(intYm, "0000/00"), f.txt年月From.Text);
                Assert.Equal(Strings.Format(intYm * 100 + 1, "0000/00/00"), f.txt日付From.Text);
                Assert.StartsWith(Strings.Format(intYm, "0000/00"), f.txt日付To.Text);
                Assert.True(f.txt日付From.Visible);
                Assert.Equal("0", f.txtレポートFrom.Text);
                Assert.Equal("0", f.txt仕入先From.Text);
                Assert.Equal("999999", f.txt仕入先To.Text);
            });
        }

        // Setting 999/248: 1 locks both store boxes to this terminal's store, 3 hides the To box;
        // in mode 3 another store chosen is the whole range, so its suppliers are found.
        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void StoreMode(int intMode)
        {
            TestHost.NewDatabase();
            TestHost.Sql(LedgerTests.Data + "INSERT INTO SNAME(KAISYA, MAIN, SUB, VALUE1) VALUES (1, 999, 248, " + intMode + ")");
            TestHost.Run(f => {
                Assert.Equal("1", f.txt店舗From.Text);
                Assert.Equal("1", f.txt店舗To.Text);
                Assert.False(f.cbo店舗To.Visible);
                Assert.Equal(intMode == 3, f.txt店舗From.Enabled);
                Assert.Equal(intMode == 1, f.txt店舗To.Visible);
                Assert.Equal(intMode == 1, f.lbl店舗から.Visible);
                if (intMode == 3) {
                    f.txt店舗From.Text = "2";
                    f.txt年月From.Text = "2024/05";
                    f.txt日付From.Text = "2024/05/01";
                    f.txt日付To.Text = "2024/05/31";
                    f.chk1_1.Checked = true;
                    Assert.Equal("2", f.txt店舗To.Text);
                    Assert.True((bool)TestHost.Call(TestHost.Host, "Fnc実行条件チェック"));
                    TestHost.Call(TestHost.Host, "sub問合せ実行処理");
                    Assert.NotNull(ModH0807MTAA_Main.gdtbMain.Rows.Find(new object[] { 2, 101 }));
                }
            });
        }

        // Shift+F1 asks for a staff code (the input box answered from a timer); the header shows
        // it and F1 writes it into the settings file.
        [Fact]
        public void StaffChangeIsSaved()
        {
            TestHost.NewDatabase();
            string strIni = Path.Combine(TestHost.AppDir, "INI", "COMMON.xml");
            string strSaved = File.ReadAllText(strIni);
            var tmr = new Timer { Interval = 100 };
            tmr.Tick += (s, e) => {
                var frmIn = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.AcceptButton != null && x.Controls.OfType<TextBox>().Any());
                if (frmIn == null) return;
                tmr.Stop();
                frmIn.Controls.OfType<TextBox>().First().Text = "4321";
                ((Button)frmIn.AcceptButton).PerformClick();
            };
            try {
                TestHost.Run(f => {
                    tmr.Start();
                    TestHost.Key(f, Keys.F1 | Keys.Shift);
                    Assert.Equal("04321", f.CntHP.mcntHP_NAME[8]);
                });
                Assert.Contains("<Xml担当者>04321</Xml担当者>", File.ReadAllText(strIni));
            } finally {
                tmr.Dispose();
                File.WriteAllText(strIni, strSaved);
            }
        }
    }
}
