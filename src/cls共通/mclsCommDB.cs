// SKELETON — to be filled (issue 2).
using System;
using Oracle.DataAccess.Client;

namespace cls共通
{
    public class mclsCommDB
    {
        public class 初期設定Data
        {
            public string Xml会社, Xml店舗, Xml名称, Xml端末, Xml端末名称, Xml担当者, Xml複数起動, Xmlオラクル;
            public string XmlCSV_READ_PATH, XmlCSV_READ_PATHLast, XmlCSV_READ_Last;
            public string XmlCSV_WRITE_PATH, XmlCSV_WRITE_PATHLast, XmlCSV_WRITE_Last;
            public string XmlEXCEL_PATH, XmlPDF_PATH, XmlLOG_PATH, XmlLOG;
            public string Xml端末Level, Xml担当Level, XmlメンテMode, Xml実行チェック, XmlSuperPassWord, XmlPrintNo;
            public string Xml検索, Xml処理店舗, Xmlプリンター, Xml週開始曜日, XmlTotalPage;
        }

        public 初期設定Data Xml初期設定 = new 初期設定Data();
        public string mstrPATH;
        public int gintSYS_TYPE;
        public string mstrSYSTEM_DIR;
        public OracleConnection mcnnMate = new OracleConnection();
        public int mintSYSDATE;
        public int mintSYSDATE_Time;
        public string mstrMsg_1;

        public string mstrCSV_Write_Title;
        public string mstrCSV_Write_Path;
        public string mstrCSV_Write_Name;
        public string mstrCSV_Write_Filter;
        public string mstrCSV_Write_Filter_Chk;
        public string mstrCSV_Write_File_Name;
        public int mintCSV_Write_Status;

        public bool pfc共通開始(object objForm) { throw new NotImplementedException(); }
        public void psb共通終了() { throw new NotImplementedException(); }
        public bool pfcDBOpen() { throw new NotImplementedException(); }
        public void pfcGetSysdate() { throw new NotImplementedException(); }
        public int MultipleTax { get { throw new NotImplementedException(); } }
        public bool FncGET_MSG(int intFrom, int intTo) { throw new NotImplementedException(); }
        public void pfcCSV_Write_Main() { throw new NotImplementedException(); }
        public bool pfcCSV_Write_Item(string strPGMID, bool blnAppend, string strData) { throw new NotImplementedException(); }
    }
}
