/*
 * Groups the program's shared start-up chores: loading and saving the XML settings under mstrPATH,
 * opening the Oracle connection named there, reading the database date, fetching messages, and
 * choosing and writing a CSV file. The usual order is pfc共通開始, then pfcDBOpen, then pfcGetSysdate.
 * FncGET_MSG and MultipleTax need the open connection, and MultipleTax also needs mintSYSDATE. CSV
 * output takes two steps: pfcCSV_Write_Main picks the file and sets a status, then
 * pfcCSV_Write_Item writes lines into it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.DataAccess.Client;

namespace cls共通
{
    // 共通処理：設定ファイル、データベース接続、システム日付、メッセージ、ＣＳＶ書出し
    public class mclsCommDB
    {
        /// <summary>
        /// Every setting is a string so the serializer reads it as plain text; of these, only
        /// XmlSYS_TYPE is converted to a number here.
        /// </summary>
        public class 初期設定Data
        {
            public string Xml会社, Xml店舗, Xml名称, Xml端末, Xml端末名称, Xml担当者, Xml複数起動, Xmlオラクル;
            public string XmlCSV_READ_PATH, XmlCSV_READ_PATHLast, XmlCSV_READ_Last;
            public string XmlCSV_WRITE_PATH, XmlCSV_WRITE_PATHLast, XmlCSV_WRITE_Last;
            public string XmlEXCEL_PATH, XmlPDF_PATH, XmlLOG_PATH, XmlLOG;
            public string Xml端末Level, Xml担当Level, XmlメンテMode, Xml実行チェック, XmlSuperPassWord, XmlPrintNo;
            public string Xml検索, Xml処理店舗, Xmlプリンター, Xml週開始曜日, XmlTotalPage;
            // システム区分（1 のときシステムフォルダの画面定義を優先）とシステムフォルダ
            public string XmlSYS_TYPE, XmlSYSTEM_DIR;
        }

        /// <summary>
        /// This is appended to mstrPATH, so mstrPATH must be set before the settings are read or
        /// saved.
        /// </summary>
        private const string C_INI = @"\INI\COMMON.xml";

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

        // 設定ファイルを読む（読めなければ false）
        public bool pfc共通開始(object objForm)
        {
            try {
                using (var stm = File.OpenRead(mstrPATH + C_INI)) {
                    // A missing file, malformed XML and a non-numeric XmlSYS_TYPE all end in the
                    // catch and return false. A failure after deserialising leaves Xml初期設定 already
                    // replaced.
                    Xml初期設定 = (初期設定Data)new XmlSerializer(typeof(初期設定Data)).Deserialize(stm);
                }
                gintSYS_TYPE = Conversions.ToInteger(Xml初期設定.XmlSYS_TYPE);
                mstrSYSTEM_DIR = Xml初期設定.XmlSYSTEM_DIR;
                return true;
            } catch (Exception) {
                return false;
            }
        }

        // 設定を同じファイルへ書き戻す
        public void psb共通終了()
        {
            // Overwrites the whole file as UTF-8 without a byte-order mark; write errors are not
            // caught here.
            using (var stm = new StreamWriter(mstrPATH + C_INI, false, new System.Text.UTF8Encoding(false))) {
                new XmlSerializer(typeof(初期設定Data)).Serialize(stm, Xml初期設定);
            }
        }

        public bool pfcDBOpen()
        {
            try {
                // Each call creates a new connection object from the Xmlオラクル setting. Objects that
                // copied the previous reference keep the old one, and after a failure mcnnMate
                // holds the new, unopened object.
                mcnnMate = new OracleConnection(Xml初期設定.Xmlオラクル);
                mcnnMate.Open();
                return true;
            } catch (Exception) {
                return false;
            }
        }

        // データベースのシステム日付を yyyymmdd と hhmmss で取る
        public void pfcGetSysdate()
        {
            using (var cmd = new OracleCommand("SELECT SYSDATE FROM DUAL", mcnnMate)) {
                // Uses the database server's clock, not the PC's. A time of 13:05:09 is stored as
                // 130509, and the date is packed the same way as year*10000+month*100+day.
                DateTime dtm = Conversions.ToDate(cmd.ExecuteScalar());
                mintSYSDATE = dtm.Year * 10000 + dtm.Month * 100 + dtm.Day;
                mintSYSDATE_Time = dtm.Hour * 10000 + dtm.Minute * 100 + dtm.Second;
            }
        }

        // システム日付に有効な税率が複数あれば 1
        public int MultipleTax
        {
            get {
                // A new TAXMF helper sharing this connection is built on every read, so each use
                // of the property queries the database again.
                var objTaxMF = new clsTAXMF.mclsTAXMF { mcnnMate = mcnnMate, mobjcommDB = this };
                // Only distinct rates are counted: two tax numbers both at 10 give 0, while rates
                // 8 and 10 give 1.
                return objTaxMF.GetTaxInfoList(mintSYSDATE).Select(i => i.RITU).Distinct().Count() > 1 ? 1 : 0;
            }
        }

        // 範囲内で最初のメッセージを mstrMsg_1 へ
        public bool FncGET_MSG(int intFrom, int intTo)
        {
            DataTable dtb = FncSelect(mcnnMate, "SELECT MSG FROM MSGMF WHERE MSGNO BETWEEN :MSGFROM AND :MSGTO ORDER BY MSGNO",
                new OracleParameter("MSGFROM", intFrom), new OracleParameter("MSGTO", intTo));
            // Only the lowest-numbered message in the range is kept; if none is found, mstrMsg_1
            // is left unchanged.
            if (dtb.Rows.Count == 0) return false;
            mstrMsg_1 = dtb.Rows[0]["MSG"].ToString();
            return true;
        }

        // 保存先を選ばせる（0 選択 1 拡張子違い 2 取消 9 エラー）
        public void pfcCSV_Write_Main()
        {
            // Cleared first so that a cancelled or failed dialog leaves no stale name for
            // pfcCSV_Write_Item or for the PDF output.
            mstrCSV_Write_File_Name = "";
            try {
                using (var dlg = new SaveFileDialog()) {
                    dlg.Title = mstrCSV_Write_Title;
                    dlg.InitialDirectory = mstrCSV_Write_Path;
                    dlg.FileName = mstrCSV_Write_Name;
                    dlg.Filter = mstrCSV_Write_Filter;
                    if (dlg.ShowDialog() != DialogResult.OK) {
                        mintCSV_Write_Status = 2;
                    } else if (!string.Equals(Path.GetExtension(dlg.FileName), mstrCSV_Write_Filter_Chk, StringComparison.OrdinalIgnoreCase)) {
                        // Set when the chosen extension differs from mstrCSV_Write_Filter_Chk,
                        // ignoring case. Path.GetExtension includes the dot, so that field needs
                        // one too, as in .csv.
                        mintCSV_Write_Status = 1;
                    } else {
                        mstrCSV_Write_File_Name = dlg.FileName;
                        // The chosen folder is remembered so the next dialog opens where this file
                        // was saved.
                        mstrCSV_Write_Path = Path.GetDirectoryName(dlg.FileName);
                        mintCSV_Write_Status = 0;
                    }
                }
            } catch (Exception) {
                mintCSV_Write_Status = 9;
            }
        }

        // 一行を Shift_JIS で書く（追加または上書き）
        public bool pfcCSV_Write_Item(string strPGMID, bool blnAppend, string strData)
        {
            try {
                // Each call opens and closes the file. Pass blnAppend false for the first line to
                // replace an existing file, then true for the lines after it.
                using (var stm = new StreamWriter(mstrCSV_Write_File_Name, blnAppend, System.Text.Encoding.GetEncoding("Shift_JIS"))) {
                    // CR LF is written explicitly, whatever the platform's newline is.
                    stm.Write(strData + "\r\n");
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }

        // :name パラメータ付きの SELECT を表に読む（マスタ類の共通）
        internal static DataTable FncSelect(OracleConnection cnn, string strSQL, params OracleParameter[] paras)
        {
            var dtb = new DataTable();
            using (var cmd = new OracleCommand(strSQL, cnn)) {
                // ODP.NET binds parameters by position unless BindByName is set, so the order of
                // paras must match the order of the placeholders in strSQL.
                cmd.Parameters.AddRange(paras);
                new OracleDataAdapter(cmd).Fill(dtb);
            }
            return dtb;
        }
    }
}
