/*
 * Drives the report, printer, PDF and CSV outputs through the running form and checks what each
 * one produces. Data seeds n suppliers with identical May purchases, and Range fills the print
 * range form. When registers a timer that acts on a modal window once it appears, which is how
 * PreviewPages and the settings test close dialogs opened by a key press. External tools read the
 * output: pdftotext extracts PDF text, PdfSharp counts pages, and the CSV is read back as
 * Shift_JIS and matched by header.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using H0807MTA;
using Xunit;

namespace H0807MTA.Tests
{
    // 帳票（F5 表示・F6 即印字・F7 ＰＤＦ）、ＣＳＶ（F8）の列、設定（Shift+F5）のプリンター
    public class ReportTests
    {
        // 会社 1（期首 4 月、月末締め）、店舗 1 本店、仕入先 201～(200+n)（税区分 1）に 2024/05/10 の掛仕入
        // 3000 と消費税 280（明細 8% 1000/80、10% 2000/200）
        static void Data(int n)
        {
            // Each supplier gets one 3000/280 slip split into an 8% line and a 10% line, so totals
            // scale with n: three suppliers give 9000 and 840.
            var sb = new StringBuilder("INSERT INTO SYSTM VALUES (1, 4, 99); INSERT INTO TENPO (KAISYA, CD, NM) VALUES (1, 1, '本店');");
            for (int i = 1; i <= n; i++) {
                sb.Append($"INSERT INTO SIIRE (KAISYA, CD, NM, KANA, TAXKUBN, TAXCOMP, SIME1) VALUES (1, {200 + i}, '仕入先{200 + i}', 'ｼｲﾚ', 1, 0, 99);");
                sb.Append($"INSERT INTO SITZT (KAISYA, TENPO, DENNO, DATE, SIIRE, KUBN, KINGAKU, TAX) VALUES (1, 1, {i}, 20240510, {200 + i}, 1, 3000, 280);");
                sb.Append($"INSERT INTO SITZM (KAISYA, TENPO, DENNO, GYO, KINGAKU, TAX, TAXNO, TAXRATE) VALUES (1, 1, {i}, 1, 1000, 80, 2, 8), (1, 1, {i}, 2, 2000, 200, 1, 10);");
            }
            // The database is recreated only after the SQL text is built, and it is then loaded in
            // one batch.
            TestHost.NewDatabase();
            TestHost.Sql(sb.ToString());
        }

        // 2024/05、締日 0、個別店舗、仕入先 201～strTo
        static void Range(Frmプリント範囲.mFrmプリント範囲 f, string strTo)
        {
            f.txt年月From.Text = "2024/05";
            f.txt日付From.Text = "2024/05/01";
            f.txt日付To.Text = "2024/05/31";
            f.txtレポートFrom.Text = "0";
            f.txt仕入先From.Text = "201";
            f.txt仕入先To.Text = strTo;
            f.chk1_1.Checked = true;
        }

        // モーダルで開いたフォーム T を Timer で待ち、act が true を返すまで繰り返す
        static void When<T>(Func<T, bool> act) where T : Form
        {
            var tm = new System.Windows.Forms.Timer { Interval = 100 };
            tm.Tick += (s, e) => {
                // Only a visible instance counts, so a dialog still being created is skipped and
                // retried on the next tick.
                T frm = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (frm != null && act(frm)) {
                    tm.Stop();
                }
            };
            // The timer must be started before the key that opens the dialog, because ShowDialog
            // blocks until the window closes.
            tm.Start();
        }

        // F5 のプレビュー窓の頁数を数えて閉じる
        static int PreviewPages(Frmプリント範囲.mFrmプリント範囲 f)
        {
            int intPages = 0;
            When<mFrmRptPrint>(frm => {
                PrintDocument doc = frm.Controls.OfType<PrintPreviewControl>().Single().Document;
                // The preview may not have its document yet, and returning false keeps the timer
                // polling.
                if (doc == null) {
                    return false;
                }
                // Printing through PreviewPrintController renders the pages in memory, so they are
                // counted without a printer.
                var ppc = new PreviewPrintController();
                doc.PrintController = ppc;
                doc.Print();
                intPages = ppc.GetPreviewPageInfo().Length;
                // Closing the window ends the modal loop, which lets the Key call below return
                // with intPages already set.
                frm.Close();
                return true;
            });
            TestHost.Key(f, Keys.F5);
            return intPages;
        }

        static string Run(string strFile, string strArgs)
        {
            var p = Process.Start(new ProcessStartInfo(strFile, strArgs) { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit so a full pipe cannot block
            // the child; a non-zero exit gives an empty string.
            string strOut = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode == 0 ? strOut : "";
        }

        /// <summary>
        /// The trailing "-" sends the extracted text to standard output instead of to a file.
        /// </summary>
        static string PdfText(string strPdf) => Run("pdftotext", "-raw \"" + strPdf + "\" -");

        [Fact]
        public void F5表示は長い表を次頁へ送り_F7のPDFも同じ頁数()
        {
            // 60 社：仕入先ごとに税率 2 行が付くので 1 頁に収まらない
            Data(60);
            int intShort = 0, intLong = 0;
            string strPdf = Path.Combine(Path.GetTempPath(), "H0807MTA_report_test.pdf");
            // Any PDF left from an earlier run is removed so the header and page checks see only
            // this run's file.
            File.Delete(strPdf);
            TestHost.Run(f => {
                Range(f, "203");
                intShort = PreviewPages(f);
                // The range 201–260 covers 60 suppliers with two tax-rate rows each, which must
                // overflow onto a second page.
                Range(f, "260");
                intLong = PreviewPages(f);
                // F7 は保存先の選択のあと、帳票を種別 3 で開く
                ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_File_Name = strPdf;
                ModH0807MTAA_Main.gintPrintType = 3;
                // With the file name set and print type 3, the assertions below expect this dialog
                // to have written strPdf.
                new mFrmRptPrint().ShowDialog();
            });
            Assert.Equal(1, intShort);
            Assert.True(intLong > 1, "pages " + intLong);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(strPdf), 0, 4));
            // The PDF must have as many pages as the preview counted, which ties F7's output to
            // F5's pagination.
            Assert.Equal(intLong, PdfSharp.Pdf.IO.PdfReader.Open(strPdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            File.Delete(strPdf);
        }

        // F6 をプリンターの代役（cups-pdf）へ：~/PDF にできた PDF の文字
        static string PrintF6(Frmプリント範囲.mFrmプリント範囲 f)
        {
            string strDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Directory.CreateDirectory(strDir);
            // Files already in the folder are remembered so that only the job printed by this F6
            // press is read.
            var before = Directory.GetFiles(strDir);
            TestHost.Key(f, Keys.F6);
            // Polls up to 120 times at 500 ms, about a minute; a file whose text lacks 店舗計 yet is
            // read again on the next pass.
            for (int i = 0; i < 120; i++) {
                string strNew = Directory.GetFiles(strDir).Except(before).FirstOrDefault();
                string strText = strNew == null ? "" : PdfText(strNew);
                if (strText.Contains("店舗計")) {
                    return strText;
                }
                Thread.Sleep(500);
            }
            // A timeout returns an empty string, which makes the Contains assertions fail.
            return "";
        }

        [Fact]
        public void F6即印字はプリンターへ仕入先と店舗計_一部項目表示しないで2列を除く()
        {
            Data(3);
            string strAll = "", strPart = "";
            TestHost.Run(f => {
                Range(f, "203");
                strAll = PrintF6(f);
                // chk2_1 hides some columns, and the second print is checked for the dropped 返品
                // and 現金 columns.
                f.chk2_1.Checked = true;
                strPart = PrintF6(f);
            });
            Assert.Contains("店舗 00001 本店", strAll);
            // 仕入先: 繰越 0、掛仕入 3,000、消費税 280、支払 0、残高 3,280、返品 0、現金 0、当月 3,000、当年 3,000
            Assert.Contains("201 仕入先201 0 3,000 280 0 3,280 0 0 3,000 3,000", strAll);
            Assert.Contains("203 仕入先203 0 3,000 280 0 3,280 0 0 3,000 3,000", strAll);
            Assert.Contains("税率 8% 1,000 80 0", strAll);
            // 店舗計 sums the three suppliers: 3 × 3000 = 9000, 3 × 280 = 840, and a balance of 9840.
            Assert.Contains("店舗計 0 9,000 840 0 9,840 0 0 9,000 9,000", strAll);
            Assert.Contains("掛返品仕入 現金仕入", strAll);
            // The same store total appears without its two zero columns for 返品 and 現金.
            Assert.Contains("店舗計 0 9,000 840 0 9,840 9,000 9,000", strPart);
            Assert.DoesNotContain("現金仕入", strPart);
        }

        [Fact]
        public void F8のCSVは税率ごとの値をその見出しの下に()
        {
            Data(2);
            string strCsv = Path.Combine(Path.GetTempPath(), "H0807MTA_report_test.csv");
            string[][] two = null, one = null;
            TestHost.Run(f => {
                Range(f, "202");
                Assert.True((bool)TestHost.Call(TestHost.Host, "Fnc実行条件チェック"));
                TestHost.Call(TestHost.Host, "sub問合せ実行処理");
                ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_File_Name = strCsv;
                // Rates (8, 10) ask for two tax groups and (10, 0) for the 10% group alone; the
                // same file is overwritten each time.
                two = Csv(8, 10, strCsv);
                one = Csv(10, 0, strCsv);
            });
            File.Delete(strCsv);
            // 2 税率：見出しの 8%・10% の下にそれぞれの値
            AssertRate(two, "8", "1000", "0", "80");
            AssertRate(two, "10", "2000", "0", "200");
            // 1 税率：10% の組だけ、8% の組は見出しにも行にもない
            AssertRate(one, "10", "2000", "0", "200");
            // one[2] is the header row.
            Assert.DoesNotContain("8%(掛仕入)", one[2]);
        }

        static string[][] Csv(int intRate1, int intRate2, string strCsv)
        {
            // The rates are module-wide statics, so they are set before each write and stay set
            // afterwards.
            ModH0807MTAA_Main.gintTaxRate1 = intRate1;
            ModH0807MTAA_Main.gintTaxRate2 = intRate2;
            Assert.True((bool)TestHost.Call(TestHost.Host, "fncCSV_Write_Head"));
            Assert.True((bool)TestHost.Call(TestHost.Host, "fncCSV_Write_Item"));
            // Lines are split on every comma, so these checks hold only while no field contains
            // one.
            return File.ReadAllLines(strCsv, Encoding.GetEncoding("Shift_JIS")).Select(s => s.Split(',')).ToArray();
        }

        // [0] 題、[1] 空行、[2] 見出し、[3..] 店舗 1 と店舗合計の仕入先 201・202：どの行も見出しと同じ項目数
        static void AssertRate(string[][] csv, string strRate, string strSiire, string strHenpin, string strTax)
        {
            string[] head = csv[2];
            // Column 2 holds the supplier code; the four data rows are store 1 then the store
            // total, each with 201 and 202.
            Assert.Equal(new[] { "201", "202", "201", "202" }, csv.Skip(3).Select(r => r[2]).ToArray());
            foreach (string[] row in csv.Skip(3)) {
                Assert.Equal(head.Length, row.Length);
                // Columns are found by header text, so the check holds wherever the group sits,
                // but a missing header gives index −1 and the row access throws.
                Assert.Equal(strSiire, row[Array.IndexOf(head, strRate + "%(掛仕入)")]);
                Assert.Equal(strHenpin, row[Array.IndexOf(head, strRate + "%(掛返品仕入)")]);
                Assert.Equal(strTax, row[Array.IndexOf(head, strRate + "%(消費税)")]);
            }
        }

        [Fact]
        public void 設定のOKはプリンターを画面定義ファイルと見出しへ()
        {
            TestHost.NewDatabase();
            // The screen definition file is deleted first so the dialog starts from its defaults,
            // and again in finally so later tests do not inherit the chosen printer.
            string strXml = Path.Combine(TestHost.AppDir, "INI", "H0807MTA_買掛管理表.xml");
            File.Delete(strXml);
            string strHeader = null;
            try {
                TestHost.Run(f => {
                    // 一覧には既定のプリンター（代役の PDF）が選ばれている
                    When<FrmH0807MTAA_設定>(dlg => {
                        // Pressing OK accepts whichever printer the list has preselected.
                        dlg.AcceptButton.PerformClick();
                        return true;
                    });
                    TestHost.Key(f, Keys.F5 | Keys.Shift);
                    // Header slot 11 of the form's header control is expected to show the chosen
                    // printer name.
                    strHeader = f.CntHP.mcntHP_NAME[11];
                });
                Assert.Equal("PDF", strHeader);
                Assert.Equal("PDF", ModH0807MTAA_Main.gstrPrinterNm);
                // The definition file is read back as Shift_JIS to find the stored printer
                // element.
                Assert.Contains("<Xmlプリンター>PDF</Xmlプリンター>", File.ReadAllText(strXml, Encoding.GetEncoding("Shift_JIS")));
            } finally {
                File.Delete(strXml);
            }
        }
    }
}
