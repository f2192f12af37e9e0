// 設定（Shift+F5）：帳票のプリンターを選び、画面定義ファイルの Xmlプリンター に書く
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace H0807MTA
{
    public class FrmH0807MTAA_設定 : Form
    {
        private readonly ListBox lstプリンター = new ListBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public FrmH0807MTAA_設定()
        {
            Text = "プリンター設定";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 240);
            lstプリンター.SetBounds(12, 12, 336, 180);
            btnOK.Text = "ＯＫ";
            btnOK.SetBounds(192, 204, 75, 26);
            btnCancel.Text = "キャンセル";
            btnCancel.SetBounds(273, 204, 75, 26);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lstプリンター, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;

            foreach (string strName in PrinterSettings.InstalledPrinters) {
                lstプリンター.Items.Add(strName);
            }
            //今のプリンター：画面定義 → 初期設定 → 既定のプリンター（帳票と同じ順）
            string strNow = ModH0807MTAA_Main.gstrPrinterNm;
            if (Strings.Len(Strings.Trim(strNow)) == 0) {
                strNow = ModH0807MTAA_Main.gstrIniプリンター;
            }
            if (Strings.Len(Strings.Trim(strNow)) == 0) {
                strNow = new PrinterSettings().PrinterName;
            }
            lstプリンター.SelectedItem = strNow;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstプリンター.SelectedIndex < 0) {
                return;
            }
            string strPrinter = lstプリンター.SelectedItem.ToString();

            //画面定義ファイルを読んで Xmlプリンター だけ変えて書き戻す
            string strFile = ModH0807MTAA_Main.gstrAPL_PATH + ModH0807MTAA_Main.gFrmプリント範囲.mstr画面定義_File;
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(mFrmH0807MTA.XmlData));
            var Shift_JIS = System.Text.Encoding.GetEncoding("Shift_JIS");
            mFrmH0807MTA.XmlData xml;
            using (var reader = new System.IO.StreamReader(strFile, Shift_JIS)) {
                xml = (mFrmH0807MTA.XmlData)serializer.Deserialize(reader);
            }
            xml.Xmlプリンター = strPrinter;
            using (var writer = new System.IO.StreamWriter(strFile, false, Shift_JIS)) {
                serializer.Serialize(writer, xml);
            }

            ModH0807MTAA_Main.gstrPrinterNm = strPrinter;
            var hp = ModH0807MTAA_Main.gFrmプリント範囲.CntHP;
            hp.mcntHP_NAME[11] = strPrinter;
            hp.mcntHP_Disp();
            DialogResult = DialogResult.OK;
        }
    }
}
