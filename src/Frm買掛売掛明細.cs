// SKELETON — to be filled (issue 4).
using System;
using System.Data;
using System.Windows.Forms;
using Oracle.DataAccess.Client;

namespace Frm買掛売掛明細
{
    public class mFrm買掛売掛明細 : Form
    {
        public struct Para基本
        {
            public bool blnWhereFlag;
            public long lngFrom;
            public long lngTo;
            public int intGroup;
        }

        public struct Para取得
        {
            public bool blnGetFlag;
            public int intTotal41;
        }

        public struct Para明細
        {
            public bool blnGetFlag;
        }

        public struct Paraヒント
        {
            public string strHinto;
        }

        public OracleConnection gcnnMate;
        public OracleTransaction mtrnOracle;
        public cls共通.mclsCommDB gobjCommDB;
        public int gintIni会社;
        public int gintDataTableNo;
        public int gintBaraType;
        public bool gblnFrmDisp;
        public bool gblnKAUTKAN_Date_OFF;
        public bool gblnCancel;
        public DataTable gudtOutTable_1 = new DataTable();
        public Para基本[] gPara基本 = new Para基本[11];
        public Para取得[] gPara取得 = new Para取得[42];
        public Para明細[] gPara明細 = new Para明細[43];
        public Paraヒント[] gParaヒント = new Paraヒント[8];

        public void subPara_new() { throw new NotImplementedException(); }
        public bool FncKAURkan_Delete(int intTenpo, int intTanmatu) { throw new NotImplementedException(); }
        public bool FncKAURKAN_KaInsert(int intTenpo, int intTanmatu, int intSiire, int intTenpo_S, int intTenpo_E, int intDate_S, int intDate_E) { throw new NotImplementedException(); }
    }
}
