using System.Drawing;
using System.Windows.Forms;

namespace Frmプリント範囲
{
    // 画面ヘッダー（0 タイトル 1 プログラムID 2 Ver 3/4 店舗 5/6 端末 7/8 担当者 11 プリンター）
    public class mCntHP : UserControl
    {
        public string[] mcntHP_NAME = new string[12];

        private Label lblTitle = new Label(), lblPgm = new Label(), lblInfo = new Label();

        public mCntHP()
        {
            Height = 64;
            BackColor = Color.SteelBlue;
            ForeColor = Color.White;
            lblTitle.Font = new Font(Font.FontFamily, 18F, FontStyle.Bold);
            lblTitle.SetBounds(12, 6, 600, 32);
            lblPgm.SetBounds(620, 6, 380, 20);
            lblPgm.TextAlign = ContentAlignment.MiddleRight;
            lblInfo.SetBounds(12, 40, 988, 20);
            Controls.AddRange(new Control[] { lblTitle, lblPgm, lblInfo });
        }

        public void mcntHP_Init()
        {
            for (int intI = 0; intI < mcntHP_NAME.Length; intI++) {
                mcntHP_NAME[intI] = "";
            }
        }

        public void mcntHP_Disp()
        {
            lblTitle.Text = mcntHP_NAME[0];
            lblPgm.Text = mcntHP_NAME[1] + "  " + mcntHP_NAME[2];
            lblInfo.Text = mcntHP_NAME[3] + " " + mcntHP_NAME[4] + "    " + mcntHP_NAME[5] + " " + mcntHP_NAME[6]
                + "    " + mcntHP_NAME[7] + " " + mcntHP_NAME[8] + "    " + mcntHP_NAME[11];
        }
    }
}
