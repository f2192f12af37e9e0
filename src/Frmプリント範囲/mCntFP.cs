// SKELETON — to be filled (issue 3).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Frmプリント範囲
{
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

        public void mcntFP_Init() { throw new NotImplementedException(); }
        public void cntsubFP_Disp(int intMode) { throw new NotImplementedException(); }
    }
}
