// SKELETON — to be filled (issue 3).
using System;
using System.Windows.Forms;

namespace Frmプリント範囲
{
    public class mCntHP : UserControl
    {
        public string[] mcntHP_NAME = new string[12];
        public void mcntHP_Init() { throw new NotImplementedException(); }
        public void mcntHP_Disp() { throw new NotImplementedException(); }
    }
}
