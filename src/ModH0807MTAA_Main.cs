/*
 * Holds the program's shared state as public static fields: start-up settings, run conditions
 * chosen on screen, the report tables, and one shared instance of each master helper and form. Any
 * class can read and write these same values. mFrmRptPrint, for example, takes its rows from
 * gdtbMain and gdtbTaxDataTable, its column headings from gudt帳票ヘッダー項目Data[1] and its output mode
 * from gintPrintType. All helper instances are created when the class is first used. The master
 * helpers' connection fields start unset, so a connection must be handed to them before any query.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;

namespace H0807MTA
{
    // 買掛管理表の共有変数と共有オブジェクト
    public static class ModH0807MTAA_Main
    {
        public static string gstrPGMID = "H0807MTA";
        public static string gstrVER;
        public static string gstrAPL_PATH;
        public static string gHeaderTitle;

        // 共有オブジェクト
        public static OracleConnection mcnnMate = new OracleConnection();
        /// <summary>
        /// gobjCommDB keeps its own connection object, and pfcDBOpen replaces it with a newly
        /// opened one. The separate mcnnMate field above is a different object and is not opened by
        /// that call.
        /// </summary>
        public static cls共通.mclsCommDB gobjCommDB = new cls共通.mclsCommDB();
        public static cls共通.mCls日付管理 gobj日付管理 = new cls共通.mCls日付管理();
        public static cls共通.mclsTAX gobjTax = new cls共通.mclsTAX();
        /// <summary>
        /// gFnc店舗名称取得 also uses gobjTenpo and overwrites its mintKAISYA each time.
        /// </summary>
        public static clsTENPO.mclsTENPO gobjTenpo = new clsTENPO.mclsTENPO();
        public static clsBUMON.mclsBUMON gobjBumon = new clsBUMON.mclsBUMON();
        public static clsSIIRE.mclsSIIRE gobjSiire = new clsSIIRE.mclsSIIRE();
        public static clsSYOHN.mclsSYOHN gobjSyohn = new clsSYOHN.mclsSYOHN();
        public static clsSNAME.mclsSNAME gobjSname = new clsSNAME.mclsSNAME();
        public static clsTAXMF.mclsTAXMF gobjTaxMF = new clsTAXMF.mclsTAXMF();
        public static clsSYSTM.mclsSYSTM gobjSystm = new clsSYSTM.mclsSYSTM();
        public static FrmMs_Get.mFrmMs_Get gFrmMs_Get = new FrmMs_Get.mFrmMs_Get();
        public static Frm買掛売掛明細.mFrm買掛売掛明細 gFrm買掛売掛明細 = new Frm買掛売掛明細.mFrm買掛売掛明細();
        /// <summary>
        /// The report page heading reads this form's store and date text boxes, so it shows
        /// whatever those boxes hold when the page is drawn.
        /// </summary>
        public static Frmプリント範囲.mFrmプリント範囲 gFrmプリント範囲 = new Frmプリント範囲.mFrmプリント範囲();

        // 画面定義
        public static Frmプリント範囲.mFrmプリント範囲.項目[] gudt項目Data = new Frmプリント範囲.mFrmプリント範囲.項目[17];
        public static Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[] gudtチェックボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[3];
        public static Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[] gudtラジオボックス項目Data = new Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[4];
        public static Frmプリント範囲.mFrmプリント範囲.Command項目[] gudtCommandData = new Frmプリント範囲.mFrmプリント範囲.Command項目[6];
        /// <summary>
        /// The report reads only element [1] of this array: heading 1 labels the name column and
        /// headings 2 to 10 label the nine amount columns.
        /// </summary>
        public static 帳票ヘッダー項目[] gudt帳票ヘッダー項目Data = new 帳票ヘッダー項目[5];

        // 初期設定
        public static int gintIni会社;
        public static int gintIni店舗;
        public static string gstrIni名称;
        public static int gintIni端末;
        public static string gstrIni端末名称;
        public static long glngIni担当者;
        public static int gintIni複数起動;
        public static string gstrIniオラクル;
        public static string gstrIniCSV_READ_PATH;
        public static string gstrIniCSV_READ_PATHLast;
        public static int gintIniCSV_READ_Last;
        public static string gstrIniCSV_WRITE_PATH;
        public static string gstrIniCSV_WRITE_PATHLast;
        public static int gintIniCSV_WRITE_Last;
        public static string gstrIniEXCEL_PATH;
        public static string gstrIniPDF_PATH;
        public static string gstrIniLOG_PATH;
        public static string gstrIniLOG;
        public static int gintIni端末Level;
        public static int gintIni担当Level;
        public static int gintIniメンテMode;
        public static bool gblnIni実行chk;
        public static int gintIniSuperPassWord;
        public static int gintIniPrintNo;
        public static int gintIni検索;
        public static int gintIni処理店舗;
        /// <summary>
        /// This is the fallback printer name, used for direct printing when gstrPrinterNm is blank.
        /// </summary>
        public static string gstrIniプリンター;
        public static int gintIni週開始曜日;
        public static int gintIniTotalPage;

        public static int gintSTART_Date;
        public static int gintSTART_Time;
        public static int gintNameGet;
        public static int gintSyoiTenpo;
        public static int gint期首;
        public static int gint締日;
        /// <summary>
        /// The report adds per-rate lines only when this is 1. mclsCommDB.MultipleTax returns a
        /// value of this form (0 or 1).
        /// </summary>
        public static int gintMultipleTax;
        public static int gintTaxRate1;
        public static int gintTaxRate2;
        /// <summary>
        /// This is the first choice of printer name for direct printing.
        /// </summary>
        public static string gstrPrinterNm;
        // 1 表示 2 即印字 3 ＰＤＦ
        public static int gintPrintType;

        // 実行条件
        public static bool gblnTenpo_Item;
        public static bool gblnTenpo_All;
        public static bool gblnItem;
        public static bool gblnOrderByCD;
        public static bool gblnZanariOnly;
        /// <summary>
        /// When true, the report leaves out amount columns 6 and 7.
        /// </summary>
        public static bool gblnInvisibleItem;
        public static int gintTenpo_S;
        public static int gintTenpo_E;
        public static DateTime gdtmS_Date;
        public static DateTime gdtmE_Date;
        public static DataTable dtbSiire = new DataTable();
        /// <summary>
        /// This array starts with zero length, so it has to be resized before any element is
        /// stored.
        /// </summary>
        public static Siiredata[] gSiire_Item = new Siiredata[0];
        public static int gSiire_Max;

        // 帳票データ
        public static DataTable gdtbMain = new DataTable();
        /// <summary>
        /// The report selects rows by TENPO and SIIRECD and reads TAXRATE, SIIRE, TAX and HENPIN.
        /// </summary>
        public static DataTable gdtbTaxDataTable = new DataTable();

        // ファンクションキーの色
        public static System.Drawing.Color gcolB表示 = System.Drawing.Color.LightSkyBlue;
        public static System.Drawing.Color gcolF表示 = System.Drawing.Color.Black;
        public static System.Drawing.Color gcolB即印字 = System.Drawing.Color.LightGreen;
        public static System.Drawing.Color gcolF即印字 = System.Drawing.Color.Black;
        public static System.Drawing.Color gcolBＰＤＦ = System.Drawing.Color.Khaki;
        public static System.Drawing.Color gcolFＰＤＦ = System.Drawing.Color.Black;
        public static System.Drawing.Color gcolBＣＳＶ = System.Drawing.Color.PaleGoldenrod;
        public static System.Drawing.Color gcolFＣＳＶ = System.Drawing.Color.Black;

        public struct Siiredata
        {
            public int intSiire;
            public int intSime_DateS;
            public int intSime_DateE;
            public int intTaxKubn;
            public int intTaxComp;
            public string strNM;
            public string strKANA;
        }

        /// <summary>
        /// The struct has thirty heading strings; the report reads only the first ten.
        /// </summary>
        public struct 帳票ヘッダー項目
        {
            public string mstrHeaderNm1, mstrHeaderNm2, mstrHeaderNm3, mstrHeaderNm4, mstrHeaderNm5;
            public string mstrHeaderNm6, mstrHeaderNm7, mstrHeaderNm8, mstrHeaderNm9, mstrHeaderNm10;
            public string mstrHeaderNm11, mstrHeaderNm12, mstrHeaderNm13, mstrHeaderNm14, mstrHeaderNm15;
            public string mstrHeaderNm16, mstrHeaderNm17, mstrHeaderNm18, mstrHeaderNm19, mstrHeaderNm20;
            public string mstrHeaderNm21, mstrHeaderNm22, mstrHeaderNm23, mstrHeaderNm24, mstrHeaderNm25;
            public string mstrHeaderNm26, mstrHeaderNm27, mstrHeaderNm28, mstrHeaderNm29, mstrHeaderNm30;
        }

        // 店舗名称（店舗マスタから）
        public static string gFnc店舗名称取得(int intTenpo)
        {
            var dt = new DataTable();
            // Fnc店舗をDataTableへ filters on the helper's own mintKAISYA, so the company is set
            // first. This leaves the shared gobjTenpo set to gintIni会社 for later callers as well.
            gobjTenpo.mintKAISYA = gintIni会社;
            // Using the same code as both bounds limits the range to that one store.
            // gobjTenpo.mcnnMate must already hold an open connection.
            gobjTenpo.Fnc店舗をDataTableへ(ref dt, intTenpo, intTenpo);
            // An unknown store gives an empty string, not null, so store 12 is still printed as 店舗
            // 00012 with nothing after the space.
            return dt.Rows.Count > 0 ? dt.Rows[0]["NM"].ToString() : "";
        }
    }
}
