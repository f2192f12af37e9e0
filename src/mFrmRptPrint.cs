// 買掛管理表の帳票（gintPrintType 1：表示　2：即印字　3：ＰＤＦ）
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace H0807MTA
{
    /// <summary>
    /// Form that lays gdtbMain out as a paged report and, depending on gintPrintType, previews it,
    /// sends it to a printer or saves it as a PDF. BeginPrint builds the whole list of lines once.
    /// Each PrintPage call then draws from mint行 onward until the page is full, so the paging state
    /// is carried from one event to the next.
    /// </summary>
    public class mFrmRptPrint : Form
    {
        // 印字する一行（金額欄は gdtbMain の列順 1..9、null は空欄）
        private class 印字行
        {
            public string mstr名称;
            /// <summary>
            /// Slot i holds amount column i, 1 to 9, and slot 0 is unused. Store heading lines
            /// leave every slot null, so their amounts print blank.
            /// </summary>
            public decimal?[] mdec金額 = new decimal?[10];
            /// <summary>
            /// Set on store totals and the grand total; a rule is drawn across the top of such a
            /// line.
            /// </summary>
            public bool mbln罫線;
        }

        // 金額欄 1..9 の列名（見出しはヘッダー項目 2..10）
        private static readonly string[] mstr列名 = { "", "ZENZAN", "SIIRE", "TAX", "HARAI", "ZAN", "HENPIN", "GENKIN", "MONTH", "YEAR" };
        //1/100 インチ
        private const float C_名称幅 = 170;
        private const float C_行高 = 15;
        private const float C_文字 = 10;

        private readonly PrintDocument mobjDoc = new PrintDocument();
        private readonly PrintPreviewControl mppcPreview = new PrintPreviewControl();
        private readonly Button btn前頁 = new Button();
        private readonly Button btn次頁 = new Button();
        private readonly Button btn閉じる = new Button();
        private readonly StringFormat mfmt右 = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Alignment = StringAlignment.Far };
        private readonly StringFormat mfmt中 = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Alignment = StringAlignment.Center };
        private readonly StringFormat mfmt左 = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip) { Trimming = StringTrimming.Character };
        private readonly List<印字行> mlst行 = new List<印字行>();
        /// <summary>
        /// Index of the next line to draw. It carries over between PrintPage calls and is reset in
        /// BeginPrint.
        /// </summary>
        private int mint行;
        /// <summary>
        /// Incremented once per page drawn; the next-page button uses it as the upper limit.
        /// </summary>
        private int mintPage;
        private string mstr作成日;

        public mFrmRptPrint()
        {
            Text = ModH0807MTAA_Main.gHeaderTitle;
            ClientSize = new Size(1024, 720);
            StartPosition = FormStartPosition.CenterScreen;
            var pnl = new Panel { Dock = DockStyle.Top, Height = 36 };
            btn前頁.Text = "前頁";
            btn前頁.SetBounds(8, 5, 80, 26);
            btn次頁.Text = "次頁";
            btn次頁.SetBounds(96, 5, 80, 26);
            btn閉じる.Text = "閉じる";
            btn閉じる.SetBounds(184, 5, 80, 26);
            pnl.Controls.AddRange(new Control[] { btn前頁, btn次頁, btn閉じる });
            mppcPreview.Dock = DockStyle.Fill;
            mppcPreview.Zoom = 1.0;
            Controls.Add(mppcPreview);
            Controls.Add(pnl);
            CancelButton = btn閉じる;

            //用紙は既定（A4）の縦のまま：Mono のプレビューは横置きを描かない
            mobjDoc.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);
            mobjDoc.BeginPrint += mobjDoc_BeginPrint;
            mobjDoc.PrintPage += mobjDoc_PrintPage;
            btn前頁.Click += (s, e) => mppcPreview.StartPage = Math.Max(0, mppcPreview.StartPage - 1);
            // StartPage is zero-based, so the last page rendered is mintPage - 1.
            btn次頁.Click += (s, e) => mppcPreview.StartPage = Math.Min(mintPage - 1, mppcPreview.StartPage + 1);
            btn閉じる.Click += (s, e) => Close();
            // Output starts only after the form is shown, so in modes 2 and 3 the form appears
            // briefly and closes itself when done.
            Shown += mFrmRptPrint_Shown;
        }

        private void mFrmRptPrint_Shown(object sender, EventArgs e)
        {
            switch (ModH0807MTAA_Main.gintPrintType) {
                case 1:
                    // Assigning the document makes the control render every page, which raises
                    // BeginPrint and then PrintPage once per page.
                    mppcPreview.Document = mobjDoc;
                    break;
                case 2:
                    //プリンター：画面定義 → 初期設定 → 既定のプリンター
                    string strPrinter = ModH0807MTAA_Main.gstrPrinterNm;
                    if (Strings.Len(Strings.Trim(strPrinter)) == 0) {
                        strPrinter = ModH0807MTAA_Main.gstrIniプリンター;
                    }
                    if (Strings.Len(Strings.Trim(strPrinter)) > 0) {
                        mobjDoc.PrinterSettings.PrinterName = strPrinter;
                    }
                    // StandardPrintController prints without showing a progress dialog.
                    mobjDoc.PrintController = new StandardPrintController();
                    mobjDoc.Print();
                    Close();
                    break;
                case 3:
                    // Writes to the file name chosen earlier through pfcCSV_Write_Main; that name
                    // is cleared when the dialog is cancelled.
                    subPDF出力(ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_File_Name);
                    Close();
                    break;
            }
        }

        //プレビューの各頁を画像にして一つのＰＤＦへ
        private void subPDF出力(string strFile)
        {
            // Printing through a PreviewPrintController renders each page to an image in memory
            // instead of sending it to a printer.
            var ppc = new PreviewPrintController();
            mobjDoc.PrintController = ppc;
            mobjDoc.Print();
            using (var pdf = new PdfDocument()) {
                foreach (PreviewPageInfo info in ppc.GetPreviewPageInfo()) {
                    PdfPage page = pdf.AddPage();
                    //PhysicalSize は 1/100 インチ
                    page.Width = XUnit.FromPoint(info.PhysicalSize.Width * 0.72);
                    page.Height = XUnit.FromPoint(info.PhysicalSize.Height * 0.72);
                    using (var ms = new System.IO.MemoryStream())
                    using (XGraphics gfx = XGraphics.FromPdfPage(page)) {
                        info.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        ms.Position = 0;
                        // The page image is stretched over the whole PDF page, so the PDF keeps
                        // the printed page size and its text is part of a picture.
                        gfx.DrawImage(XImage.FromStream(ms), 0, 0, page.Width.Point, page.Height.Point);
                    }
                }
                pdf.Save(strFile);
            }
        }

        private void mobjDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            mint行 = 0;
            mintPage = 0;
            // Taken once per print run so every page shows the same creation time.
            mstr作成日 = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            // The line list is rebuilt on every run, so both preview and printing use the current
            // contents of gdtbMain.
            sub印字行作成();
        }

        //gdtbMain の並び順に、店舗の変わり目で店舗見出しと店舗計を入れる
        private void sub印字行作成()
        {
            mlst行.Clear();
            // Starting at -1 makes the first row open a store heading without flushing a total
            // before it.
            int intTenpo = -1;
            decimal[] decTotal = new decimal[10];
            foreach (DataRow ROW in ModH0807MTAA_Main.gdtbMain.Rows) {
                int tenpo = Conversions.ToInteger(ROW["TENPO"]);
                // Rows must already be grouped by store; a store that appears in two separate runs
                // gets two headings and two totals.
                if (tenpo != intTenpo) {
                    if (intTenpo >= 0) {
                        sub店舗計(intTenpo, decTotal);
                    }
                    intTenpo = tenpo;
                    decTotal = new decimal[10];
                    string strName = tenpo == 99999 ? "店舗合計" : "店舗 " + Strings.Format(tenpo, "00000") + " " + ModH0807MTAA_Main.gFnc店舗名称取得(tenpo);
                    mlst行.Add(new 印字行 { mstr名称 = strName });
                }
                var line = new 印字行 { mstr名称 = ROW["SIIRECD"].ToString() + " " + ROW["SIIRENM"].ToString() };
                for (int i = 1; i <= 9; i++) {
                    line.mdec金額[i] = Conversions.ToDecimal(ROW[mstr列名[i]]);
                    // Store totals add up only the supplier lines; the tax-rate lines from sub税率行
                    // are not included.
                    decTotal[i] += Conversions.ToDecimal(ROW[mstr列名[i]]);
                }
                mlst行.Add(line);
                // This supplier's rate lines are placed directly under its own line.
                sub税率行(tenpo, Conversions.ToInteger(ROW["SIIRECD"]));
            }
            if (intTenpo >= 0) {
                sub店舗計(intTenpo, decTotal);
            }
        }

        private void sub店舗計(int tenpo, decimal[] decTotal)
        {
            // decTotal is a fresh array for each store, so each total covers only that store's
            // suppliers.
            var line = new 印字行 { mstr名称 = tenpo == 99999 ? "合　計" : "店舗計", mbln罫線 = true };
            for (int i = 1; i <= 9; i++) {
                line.mdec金額[i] = decTotal[i];
            }
            mlst行.Add(line);
            //店舗計の税率別は仕入先 9999999
            sub税率行(tenpo, 9999999);
        }

        //複数税率のとき、税率別の掛仕入・掛返品仕入・消費税
        private void sub税率行(int tenpo, int siire)
        {
            if (ModH0807MTAA_Main.gintMultipleTax != 1) {
                return;
            }
            // Rows are matched on store and supplier code and sorted by TAXRATE. Only columns 2, 3
            // and 6 are filled, and the other columns print blank.
            foreach (DataRow dr in ModH0807MTAA_Main.gdtbTaxDataTable.Select("TENPO = " + tenpo + " AND SIIRECD = " + siire, "TAXRATE")) {
                var line = new 印字行 { mstr名称 = "　　税率 " + dr["TAXRATE"].ToString() + "%" };
                line.mdec金額[2] = Conversions.ToDecimal(dr["SIIRE"]);
                line.mdec金額[3] = Conversions.ToDecimal(dr["TAX"]);
                line.mdec金額[6] = Conversions.ToDecimal(dr["HENPIN"]);
                mlst行.Add(line);
            }
        }

        private void mobjDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            //Mono は文字を描画面の単位（プレビューは 1/100 インチ、印刷はポイント）で置くので、単位をそれに合わせ、
            //フォントも World 単位で作る（ポイント指定のフォントは Mono の印刷で大きくなる）
            float sng = 1F;
            if (!mobjDoc.PrintController.IsPreview) {
                g.PageUnit = GraphicsUnit.Point;
                // 0.72 turns the 1/100-inch constants into points: the 15-unit line height becomes
                // 10.8 points, which is still 0.15 inch.
                sng = 0.72F;
            }
            using (var fnt = new Font("IPAGothic", C_文字 * sng, FontStyle.Regular, GraphicsUnit.World))
            using (var fntTitle = new Font("IPAGothic", C_文字 * 2 * sng, FontStyle.Bold, GraphicsUnit.World)) {
                subPage印字(g, e, fnt, fntTitle, sng);
            }
        }

        private void subPage印字(Graphics g, PrintPageEventArgs e, Font fnt, Font fntTitle, float sng)
        {
            // Margin bounds arrive in hundredths of an inch and are scaled the same way, so 40 on
            // each side puts the drawing area 0.4 inch in from every edge.
            var r = new RectangleF(e.MarginBounds.Left * sng, e.MarginBounds.Top * sng, e.MarginBounds.Width * sng, e.MarginBounds.Height * sng);
            float fltLine = C_行高 * sng;
            float fltTitle = C_行高 * 2 * sng;
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;
            // Heading 1 labels the name column. Headings 2 to 10 fill amount slots 1 to 9, and
            // slot 0 is left empty just as in data rows.
            var hd = ModH0807MTAA_Main.gudt帳票ヘッダー項目Data[1];
            // Incremented before drawing, so the first page shows page 1.
            mintPage += 1;

            //頁見出し
            float y = r.Top;
            g.DrawString(ModH0807MTAA_Main.gstrPGMID, fnt, Brushes.Black, r.Left, y);
            g.DrawString(ModH0807MTAA_Main.gHeaderTitle, fntTitle, Brushes.Black, new RectangleF(r.Left, y, r.Width, fltTitle), mfmt中);
            // Drawn right-aligned in a full-width box one line high, on the same row as the
            // program id and the title.
            g.DrawString("作成日 " + mstr作成日 + "　" + Strings.Format(mintPage, "#,##0") + " 頁", fnt, Brushes.Black, new RectangleF(r.Left, y, r.Width, fltLine), mfmt右);
            y += fltTitle;
            // The range shown is the text in the range form's boxes, not gintTenpo_S or
            // gdtmS_Date.
            g.DrawString("店舗 " + frm.txt店舗From.Text + " ～ " + frm.txt店舗To.Text + "　　日付 " + frm.txt日付From.Text + " ～ " + frm.txt日付To.Text, fnt, Brushes.Black, r.Left, y);
            y += fltLine * 1.5F;

            //列見出し
            sub行印字(g, fnt, r, sng, y, fltLine, hd.mstrHeaderNm1, new[] { "", hd.mstrHeaderNm2, hd.mstrHeaderNm3, hd.mstrHeaderNm4, hd.mstrHeaderNm5, hd.mstrHeaderNm6, hd.mstrHeaderNm7, hd.mstrHeaderNm8, hd.mstrHeaderNm9, hd.mstrHeaderNm10 });
            y += fltLine;
            g.DrawLine(Pens.Black, r.Left, y, r.Right, y);

            //明細（頁に入るだけ）
            while (mint行 < mlst行.Count && y + fltLine <= r.Bottom) {
                // A line is reached only if it fits completely above the bottom margin. With
                // 10.8-point lines and 20 points left, one more line is drawn, and the 9.2 points
                // remaining after it are too few for another.
                印字行 line = mlst行[mint行];
                if (line.mbln罫線) {
                    g.DrawLine(Pens.Black, r.Left, y, r.Right, y);
                }
                string[] strVal = new string[10];
                for (int i = 1; i <= 9; i++) {
                    // Amounts print as whole numbers with thousands separators, so 1234567.6 shows
                    // as 1,234,568. A null amount prints blank.
                    strVal[i] = line.mdec金額[i].HasValue ? Strings.Format(line.mdec金額[i].Value, "#,##0") : "";
                }
                sub行印字(g, fnt, r, sng, y, fltLine, line.mstr名称, strVal);
                y += fltLine;
                mint行 += 1;
            }
            // While lines remain, another PrintPage call follows and continues from mint行.
            e.HasMorePages = mint行 < mlst行.Count;
        }

        //一部項目 表示しないとき、掛返品仕入(6)・現金仕入(7)を除く
        private void sub行印字(Graphics g, Font fnt, RectangleF r, float sng, float y, float fltLine, string strName, string[] strVal)
        {
            // Hiding columns also widens the others, because the space after the name column is
            // split seven ways instead of nine.
            int[] intCols = ModH0807MTAA_Main.gblnInvisibleItem ? new[] { 1, 2, 3, 4, 5, 8, 9 } : new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            float fltName = C_名称幅 * sng;
            // For example, a page 827 wide minus 80 of margins leaves 747; taking 170 for names
            // leaves 577, so nine columns are about 64 each.
            float w = (r.Width - fltName) / intCols.Length;
            // The name column has the fixed width C_名称幅, and long names are trimmed at a character
            // boundary.
            g.DrawString(strName, fnt, Brushes.Black, new RectangleF(r.Left, y, fltName, fltLine), mfmt左);
            for (int j = 0; j < intCols.Length; j++) {
                g.DrawString(strVal[intCols[j]], fnt, Brushes.Black, new RectangleF(r.Left + fltName + w * j, y, w, fltLine), mfmt右);
            }
        }
    }
}
