using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Frmプリント範囲
{
    // 画面フッター：メッセージ、プログレスバー、ファンクションキーのボタン（F1～F12、Shift+F1～F12 = 13～24）
    public class mCntFP : UserControl
    {
        public bool[] mcntFPintF_FUNC = new bool[25];
        public string[] mcntFPstrL_NAME = new string[25];
        public string[] mcntFPstrB_NAME = new string[25];
        public Color[] mcntFPcolBColor = new Color[25];
        public Color[] mcntFPcolFColor = new Color[25];
        public string mcntFPstrMsg;
        public int[] mcntFPintPbar = new int[2];

        // フッターのボタンが押された（キー番号 1..24）
        public event Action<int> mcntFP_Click;

        private Label lblMsg = new Label();
        private ProgressBar pbr = new ProgressBar();
        private Button[] btnF = new Button[25];

        public mCntFP()
        {
            Height = 116;
            lblMsg.SetBounds(6, 4, 700, 22);
            lblMsg.TextAlign = ContentAlignment.MiddleLeft;
            lblMsg.ForeColor = Color.Blue;
            pbr.SetBounds(716, 6, 294, 18);
            pbr.Visible = false;
            Controls.AddRange(new Control[] { lblMsg, pbr });
        }

        public void mcntFP_Init()
        {
            for (int intI = 0; intI <= 24; intI++) {
                mcntFPintF_FUNC[intI] = false;
                mcntFPstrL_NAME[intI] = "";
                mcntFPstrB_NAME[intI] = "";
                mcntFPcolBColor[intI] = SystemColors.Control;
                mcntFPcolFColor[intI] = SystemColors.ControlText;
            }
            mcntFPstrMsg = "";
            mcntFPintPbar[0] = 0;
            mcntFPintPbar[1] = 0;
        }

        // 1 ボタン描画　5 メッセージ表示　6 プログレスバー表示
        public void cntsubFP_Disp(int intMode)
        {
            switch (intMode) {
                case 1:
                    for (int intI = 1; intI <= 24; intI++) {
                        if (btnF[intI] != null) {
                            Controls.Remove(btnF[intI]);
                            btnF[intI].Dispose();
                            btnF[intI] = null;
                        }
                        if (string.IsNullOrEmpty(mcntFPstrB_NAME[intI])) continue;
                        int intKey = intI;
                        var btn = new Button();
                        btn.SetBounds(6 + ((intI - 1) % 12) * 84, intI <= 12 ? 30 : 72, 80, 40);
                        btn.Text = (intI > 12 ? "S+" : "") + Strings.Trim(mcntFPstrL_NAME[intI]) + "\n" + mcntFPstrB_NAME[intI];
                        btn.BackColor = mcntFPcolBColor[intI];
                        btn.ForeColor = mcntFPcolFColor[intI];
                        btn.Enabled = mcntFPintF_FUNC[intI];
                        btn.TabStop = false;
                        btn.Click += (s, e) => mcntFP_Click?.Invoke(intKey);
                        btnF[intI] = btn;
                        Controls.Add(btn);
                    }
                    break;
                case 5:
                    lblMsg.Text = mcntFPstrMsg;
                    break;
                case 6:
                    pbr.Visible = mcntFPintPbar[0] > 0;
                    pbr.Maximum = Math.Max(mcntFPintPbar[0], 1);
                    pbr.Value = Math.Max(0, Math.Min(mcntFPintPbar[1], mcntFPintPbar[0]));
                    break;
            }
        }
    }
}
