/*
 * Builds a per-supplier balance report from a hidden, disabled host form, with carried-over
 * balance, purchases, tax, payments, returns, cash purchases, month and year totals. On load it
 * opens or reuses the database connection, hands it to every helper, reads settings, and loads a
 * Shift_JIS XML screen definition, writing a default one when the file is missing. On Shown it
 * configures and opens the range form modally, and that form's events come back to the handlers
 * here. F5 to F8 check the input, build a supplier list with per-supplier date ranges, run a chain
 * of queries through the shared detail form gFrm買掛売掛明細, and sum the results into gdtbMain and a
 * per-tax-rate table. The report form or the CSV writer then reads those tables. All state lives
 * in ModH0807MTAA_Main globals, so Load must finish before Shown, and Fnc実行条件チェック must run before
 * sub問合せ実行処理.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Oracle.DataAccess.Client;

namespace H0807MTA
{
    /// <summary>
    /// The class is an invisible host. The user works only in the range form opened from the Shown
    /// handler. This class answers that form's events, builds the report data in module-level
    /// tables, and closes itself once the range form's dialog returns.
    /// </summary>
    [DesignerGenerated]
    public class mFrmH0807MTA : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True only when Load opened the connection itself. FormClosed closes the connection only
        /// in that case, so a connection found already open in ModH0807MTAA_Main.mcnnMate is left
        /// open.
        /// </summary>
        private bool mblnDBOpen;
        /// <summary>
        /// A path relative to a base directory. It starts with a backslash so subXml_画面定義_Read can
        /// append it to either the system directory or the startup path. The range form receives
        /// the same value in Shown.
        /// </summary>
        private string mstr画面定義_File;
        /// <summary>
        /// The full path that is actually read. When that file does not exist, subXML_NoFile writes
        /// its defaults to this same path.
        /// </summary>
        private string mstrXml画面定義_File;
        /// <summary>
        /// The encoding for both reading and writing the definition file. A definition file saved
        /// in another encoding will not read back its Japanese text as written.
        /// </summary>
        private System.Text.Encoding Shift_JIS;
        /// <summary>
        /// Holds the screen definition loaded from XML or filled by subXML_NoFile. The constructor
        /// creates it as a default struct, so every string field is null until subXml_画面定義_Read has
        /// run.
        /// </summary>
        public mFrmH0807MTA.XmlData mXml画面定義;
        /// <summary>
        /// Created once in the constructor for XmlData and used both to read the definition file
        /// and to write the default one. The file layout therefore follows the public fields of
        /// XmlData.
        /// </summary>
        private System.Xml.Serialization.XmlSerializer serializer;
        /// <summary>
        /// This count decides whether a report or CSV is produced. Fnc実行条件チェック sets it to the
        /// number of selected suppliers. sub問合せ実行処理 then overwrites it with the final row count of
        /// gdtbMain, and subErr_Syori resets it to 0.
        /// </summary>
        private decimal mdecRec_Cnt;
        private decimal mdecRec_Cnt_M;
        private decimal mdecRec_Cnt_T;
        private NnsTextBox.NnsTextBox mTxtBox;
        private System.Int32 mintTag;
        /// <summary>
        /// Raw command-line text from Interaction.Command. Load reads it before the definition file
        /// is parsed, because subXml_to_項目Data splits it into gudtCommandData as its last step.
        /// </summary>
        private string mstrCommand;
        private System.Int32 mintStepCo;
        private System.Int32 mintZan_S;
        private System.Int32 mintSiire;
        private System.Int32 mintHenpin;
        private System.Int32 mintTax;
        private System.Int32 mintSonota;
        private System.Int32 mintHarai;
        private System.Int32 mintZan_E;
        /// <summary>
        /// The field id last passed to gFrmプリント範囲_Got.
        /// </summary>
        private System.Int32 mintBakGot_e;
        /// <summary>
        /// Function-key ids. They index the range form's footer arrays and Fkey, and gFrmプリント範囲_Out
        /// receives the same values to decide what to run. Ids 13 and 17 sit twelve places after 1
        /// and 5, which is why their footer labels read F1 and F5.
        /// </summary>
        private const System.Int32 C_F終了 = 1;
        private const System.Int32 C_F中止 = 3;
        private const System.Int32 C_F印刷 = 5;
        private const System.Int32 C_F即印刷 = 6;
        private const System.Int32 C_FＰＤＦ = 7;
        private const System.Int32 C_FＣＳＶ = 8;
        private const System.Int32 C_F実行 = 12;
        private const System.Int32 C_F担当 = 13;
        private const System.Int32 C_F設定 = 17;
        /// <summary>
        /// These are used below only as array indexes. C_RBN1_1, C_RBN1_2, C_RBN1_3 and C_RBN1_6
        /// select entries 31, 32, 33 and 36 of gPara取得. C_RBN2_1 and C_RBN2_2 select entries 41 and
        /// 42 of gPara明細. Changing a value moves the flag to a different entry.
        /// </summary>
        private const System.Int32 C_RBN1_1 = 31;
        private const System.Int32 C_RBN1_2 = 32;
        private const System.Int32 C_RBN1_3 = 33;
        private const System.Int32 C_RBN1_4 = 34;
        private const System.Int32 C_RBN1_5 = 35;
        private const System.Int32 C_RBN1_6 = 36;
        private const System.Int32 C_RBN2_1 = 41;
        private const System.Int32 C_RBN2_2 = 42;
        private const System.Int32 C_RBN2_3 = 43;
        private const System.Int32 C_RBN2_4 = 44;
        private const System.Int32 C_RBN2_5 = 45;
        private const System.Int32 C_RBN2_6 = 46;
        private const System.Int32 C_RBN3_1 = 51;
        private const System.Int32 C_RBN3_2 = 52;
        private const System.Int32 C_RBN3_3 = 53;
        private const System.Int32 C_RBN3_4 = 54;
        private const System.Int32 C_RBN3_5 = 55;
        private const System.Int32 C_RBN3_6 = 56;
        /// <summary>
        /// Row indexes into gudt項目Data, one per item line of the definition file. Row 0 holds the
        /// title line. C_締日 is compared in gFrmプリント範囲_TxtChg against the field ids defined below.
        /// </summary>
        private const System.Int32 C_店舗 = 1;
        private const System.Int32 C_年月 = 2;
        private const System.Int32 C_日付 = 3;
        private const System.Int32 C_大分 = 4;
        private const System.Int32 C_分類 = 5;
        private const System.Int32 C_部門 = 6;
        private const System.Int32 C_仕入先 = 7;
        private const System.Int32 C_メーカー = 8;
        private const System.Int32 C_商品 = 9;
        private const System.Int32 C_得意先 = 10;
        private const System.Int32 C_担当者 = 11;
        private const System.Int32 C_担当者変更 = 91;
        private const System.Int32 C_クラス = 12;
        private const System.Int32 C_委託 = 13;
        private const System.Int32 C_レポート = 14;
        private const System.Int32 C_レジ = 15;
        private const System.Int32 C_締日 = 16;
        /// <summary>
        /// Field ids for the From and To boxes. Item k has From id 2k-1 and To id 2k. For example,
        /// 仕入先 (item 7) uses 13 and 14, and レポート (item 14) uses 27 and 28. gFrmプリント範囲_Lost and
        /// gFrmプリント範囲_TxtIn switch on these ids.
        /// </summary>
        private const System.Int32 C_店舗F = 1;
        private const System.Int32 C_年月F = 3;
        private const System.Int32 C_日付F = 5;
        private const System.Int32 C_大分F = 7;
        private const System.Int32 C_分類F = 9;
        private const System.Int32 C_部門F = 11;
        private const System.Int32 C_仕入先F = 13;
        private const System.Int32 C_メーカーF = 15;
        private const System.Int32 C_商品F = 17;
        private const System.Int32 C_得意先F = 19;
        private const System.Int32 C_担当者F = 21;
        private const System.Int32 C_クラスF = 23;
        private const System.Int32 C_委託F = 25;
        private const System.Int32 C_レポートF = 27;
        private const System.Int32 C_レジF = 29;
        private const System.Int32 C_店舗T = 2;
        private const System.Int32 C_年月T = 4;
        private const System.Int32 C_日付T = 6;
        private const System.Int32 C_大分T = 8;
        private const System.Int32 C_分類T = 10;
        private const System.Int32 C_部門T = 12;
        private const System.Int32 C_仕入先T = 14;
        private const System.Int32 C_メーカーT = 16;
        private const System.Int32 C_商品T = 18;
        private const System.Int32 C_得意先T = 20;
        private const System.Int32 C_担当者T = 22;
        private const System.Int32 C_クラスT = 24;
        private const System.Int32 C_委託T = 26;
        private const System.Int32 C_レポートT = 28;
        private const System.Int32 C_レジT = 30;
        /// <summary>
        /// Slots in gudtチェックボックス項目Data, gudtラジオボックス項目Data and gudt帳票ヘッダー項目Data filled by
        /// subXml_to_項目Data. Slot 0 of these arrays is never filled here.
        /// </summary>
        private const System.Int32 C_チェック1 = 1;
        private const System.Int32 C_チェック2 = 2;
        private const System.Int32 C_ラジオ1 = 1;
        private const System.Int32 C_ラジオ2 = 2;
        private const System.Int32 C_ラジオ3 = 3;
        private const System.Int32 C_ヘッダー1 = 1;
        private const System.Int32 C_ヘッダー2 = 2;
        private const System.Int32 C_ヘッダー3 = 3;
        private const System.Int32 C_ヘッダー4 = 4;
        private const System.Int32 C_基本 = 0;
        private const System.Int32 C_バラ = 1;
        private const System.Int32 C_P部門売上 = 1;
        private const System.Int32 C_P商品売上 = 1;
        private const System.Int32 C_Pメーカー売上 = 1;
        /// <summary>
        /// Windows Forms needs a single-threaded apartment. Application.Run returns once this host
        /// form closes, which the Shown handler does after the range dialog ends.
        /// </summary>
        [STAThread()]
    	public static void Main() {
    		Application.Run(new mFrmH0807MTA());
    	}

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call. The finalizer path, where
            // disposing is false, goes straight to the base class.
            if (disposing) {
                if (!(components == null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a small, disabled form with no control box, icon or taskbar entry. Nothing is
        /// placed on it, because all input goes through the range form.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            ClientSize = new System.Drawing.Size(104, 19);
            ControlBox = false;
            Enabled = false;
            ForeColor = System.Drawing.Color.White;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "mFrmH0807MTA";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "";
            TransparencyKey = System.Drawing.Color.White;
            ResumeLayout(false);
        }

        /// <summary>
        /// Writes the operator code, operator level and last CSV folder back into Xml初期設定 before
        /// psb共通終了 runs, then drops the shared objects. The "00000" format pads the operator code,
        /// so 42 becomes "00042". gstrIniCSV_WRITE_PATHLast carries the folder remembered by the
        /// last complete CSV export.
        /// </summary>
        private void mFrmH0807MTA_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml担当者 = Strings.Format(ModH0807MTAA_Main.glngIni担当者, "00000");
            ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml担当Level = Strings.Format(ModH0807MTAA_Main.gintIni担当Level, "0");
            ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_PATHLast = ModH0807MTAA_Main.gstrIniCSV_WRITE_PATHLast;
            ModH0807MTAA_Main.gobjCommDB.psb共通終了();
            // Closes the connection only when Load opened it. A connection that Load found already
            // open stays open.
            if (mblnDBOpen) ModH0807MTAA_Main.gobjCommDB.mcnnMate.Close();

            // The shared fields are cleared only after every call above that goes through
            // gobjCommDB has run. gobjCommDB must therefore still be set up to this point.
            ModH0807MTAA_Main.gobjCommDB = null;
            ModH0807MTAA_Main.gobjTenpo = null;
            ModH0807MTAA_Main.gobjBumon = null;
            ModH0807MTAA_Main.gobjSiire = null;
            ModH0807MTAA_Main.gobjSystm = null;
            ModH0807MTAA_Main.gobjSname = null;
            ModH0807MTAA_Main.gFrmMs_Get = null;
            ModH0807MTAA_Main.gFrm買掛売掛明細 = null;
            ModH0807MTAA_Main.gFrmプリント範囲 = null;
        }

        /// <summary>
        /// Load runs in a fixed order. The common start and the connection come first, because
        /// every helper receives the connection and gobjCommDB below. The name and system-table
        /// lookups later in this method also run through those helpers.
        /// </summary>
        private void mFrmH0807MTA_Load(object sender, System.EventArgs e)
        {
            //変数初期化
            ModH0807MTAA_Main.gstrVER = string.Concat("Ver ", ProductVersion);
            ModH0807MTAA_Main.gstrAPL_PATH = System.Windows.Forms.Application.StartupPath;
            ModH0807MTAA_Main.gobjCommDB.mstrPATH = ModH0807MTAA_Main.gstrAPL_PATH;

            // If the common start fails, the application ends here and none of the steps below
            // run, so no helper ever gets a connection.
            if ((ModH0807MTAA_Main.gobjCommDB.pfc共通開始(null) == false)) {
                Interaction.MsgBox("プログラム開始できませんでした。強制終了いたします。", MsgBoxStyle.OkOnly, null);
                ProjectData.EndApp();
                return;
            }

            // Reuses an already open module connection instead of opening a second one. Either
            // way, gobjCommDB.mcnnMate and ModH0807MTAA_Main.mcnnMate end up as the same object,
            // and mblnDBOpen records whether this form owns it.
            if (ModH0807MTAA_Main.mcnnMate.State == System.Data.ConnectionState.Closed) {
                if ((ModH0807MTAA_Main.gobjCommDB.pfcDBOpen() == false)) {
                    Interaction.MsgBox("データベースに接続できませんでした。強制終了いたします。", MsgBoxStyle.OkOnly, null);
                    ProjectData.EndApp();
                    return;
                }
                ModH0807MTAA_Main.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
                mblnDBOpen = true;
            } else {
                ModH0807MTAA_Main.gobjCommDB.mcnnMate = ModH0807MTAA_Main.mcnnMate;
                mblnDBOpen = false;
            }

            // Every helper object and both sub-forms share one connection. FncKAURKAN_Set later
            // begins its transaction on ModH0807MTAA_Main.mcnnMate, which is this same object.
            ModH0807MTAA_Main.gobjTenpo.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gobjBumon.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gobjSiire.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gobjSyohn.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gobjSname.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gobjTaxMF.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gobjSystm.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gFrmMs_Get.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gFrm買掛売掛明細.gcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;
            ModH0807MTAA_Main.gFrmプリント範囲.mcnnMate = ModH0807MTAA_Main.gobjCommDB.mcnnMate;

            ModH0807MTAA_Main.gobjTenpo.mobjcommDB = ModH0807MTAA_Main.gobjCommDB;
            ModH0807MTAA_Main.gobjBumon.mobjcommDB = ModH0807MTAA_Main.gobjCommDB;
            ModH0807MTAA_Main.gobjSiire.mobjcommDB = ModH0807MTAA_Main.gobjCommDB;
            ModH0807MTAA_Main.gobjSystm.mobjcommDB = ModH0807MTAA_Main.gobjCommDB;
            ModH0807MTAA_Main.gobjSyohn.mobjcommDB = ModH0807MTAA_Main.gobjCommDB;
            ModH0807MTAA_Main.gobjSname.mobjcommDB = ModH0807MTAA_Main.gobjCommDB;
            ModH0807MTAA_Main.gobjTaxMF.mobjcommDB = ModH0807MTAA_Main.gobjCommDB;
            ModH0807MTAA_Main.gFrmプリント範囲.gobjCommDB = ModH0807MTAA_Main.gobjCommDB;

            ModH0807MTAA_Main.gobjCommDB.pfcGetSysdate();
            ModH0807MTAA_Main.gintSTART_Date = ModH0807MTAA_Main.gobjCommDB.mintSYSDATE;
            ModH0807MTAA_Main.gintSTART_Time = ModH0807MTAA_Main.gobjCommDB.mintSYSDATE_Time;

            // Settings arrive as text. Conversions.ToInteger and ToLong throw InvalidCastException
            // on text that is not numeric, and nothing in this method catches it, so one bad
            // setting stops the load.
            ModH0807MTAA_Main.gintIni会社 = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml会社);
            ModH0807MTAA_Main.gintIni店舗 = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml店舗);
            ModH0807MTAA_Main.gstrIni名称 = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml名称;
            ModH0807MTAA_Main.gintIni端末 = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml端末);
            ModH0807MTAA_Main.gstrIni端末名称 = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml端末名称;
            ModH0807MTAA_Main.glngIni担当者 = Conversions.ToLong(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml担当者);
            ModH0807MTAA_Main.gintIni複数起動 = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml複数起動);
            ModH0807MTAA_Main.gstrIniオラクル = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xmlオラクル;

            ModH0807MTAA_Main.gstrIniCSV_READ_PATH = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlCSV_READ_PATH;
            ModH0807MTAA_Main.gstrIniCSV_READ_PATHLast = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlCSV_READ_PATHLast;
            ModH0807MTAA_Main.gintIniCSV_READ_Last = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlCSV_READ_Last);
            ModH0807MTAA_Main.gstrIniCSV_WRITE_PATH = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_PATH;
            ModH0807MTAA_Main.gstrIniCSV_WRITE_PATHLast = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_PATHLast;
            ModH0807MTAA_Main.gintIniCSV_WRITE_Last = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlCSV_WRITE_Last);
            ModH0807MTAA_Main.gstrIniEXCEL_PATH = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlEXCEL_PATH;
            ModH0807MTAA_Main.gstrIniPDF_PATH = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlPDF_PATH;
            ModH0807MTAA_Main.gstrIniLOG_PATH = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlLOG_PATH;
            ModH0807MTAA_Main.gstrIniLOG = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlLOG;
            ModH0807MTAA_Main.gintIni端末Level = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml端末Level);
            ModH0807MTAA_Main.gintIni担当Level = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml担当Level);
            ModH0807MTAA_Main.gintIniメンテMode = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlメンテMode);
            // Conversions.ToBoolean accepts True or False as text and also numeric text, where any
            // nonzero number gives true.
            ModH0807MTAA_Main.gblnIni実行chk = Conversions.ToBoolean(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml実行チェック);
            ModH0807MTAA_Main.gintIniSuperPassWord = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlSuperPassWord);
            ModH0807MTAA_Main.gintIniPrintNo = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlPrintNo);
            ModH0807MTAA_Main.gintIni検索 = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml検索);
            ModH0807MTAA_Main.gintIni処理店舗 = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml処理店舗);
            ModH0807MTAA_Main.gstrIniプリンター = ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xmlプリンター;
            ModH0807MTAA_Main.gintIni週開始曜日 = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.Xml週開始曜日);
            ModH0807MTAA_Main.gintIniTotalPage = Conversions.ToInteger(ModH0807MTAA_Main.gobjCommDB.Xml初期設定.XmlTotalPage);

            // gintNameGet starts at 0 and keeps that value when the lookup fails. Later, 0 takes
            // the supplier's name field and any other value takes the kana field. Convert.ToInt32
            // rounds the decimal VALUE1 to the nearest integer with ties going to even, so 2.5
            // gives 2.
            ModH0807MTAA_Main.gintNameGet = 0;
            var clsSname = ModH0807MTAA_Main.gobjSname;
            clsSname.mudtSNAME[0].mintKAISYA = ModH0807MTAA_Main.gintIni会社;
            clsSname.mudtSNAME[0].mintMAIN = 999;
            clsSname.mudtSNAME[0].mlngSUB = 193;
            if (clsSname.fncその他名_get()) {
                ModH0807MTAA_Main.gintNameGet = System.Convert.ToInt32(clsSname.mudtSNAME[0].mdecVALUE1);
            }
            clsSname = null;

            // gintSyoiTenpo is looked up the same way under its own key. gFrmプリント範囲_Disp_New_Go
            // switches on it (cases 0 to 3) to lay out the store boxes when the processing store
            // is 99999.
            ModH0807MTAA_Main.gintSyoiTenpo = 0;
            var clsSname1 = ModH0807MTAA_Main.gobjSname;
            clsSname1.mudtSNAME[0].mintKAISYA = ModH0807MTAA_Main.gintIni会社;
            clsSname1.mudtSNAME[0].mintMAIN = 999;
            clsSname1.mudtSNAME[0].mlngSUB = 248;
            if (clsSname1.fncその他名_get()) {
                ModH0807MTAA_Main.gintSyoiTenpo = System.Convert.ToInt32(clsSname1.mudtSNAME[0].mdecVALUE1);
            }
            clsSname1 = null;

            mstrCommand = Interaction.Command();

            // Reads or creates the definition and fills the item, check box, radio, header and
            // command arrays. It must run before Shown, which hands those arrays to the range
            // form.
            subXml_画面定義_Read();

            // Loads the company's system record. 期首 and 締日 copied from slot 0 feed the date
            // manager in subDate_get and Fnc伝票年取得. gintMultipleTax decides whether the per-rate
            // stage and the rate columns of the CSV run at all.
            ModH0807MTAA_Main.gobjSystm.subシステム_Clear_All();
            ModH0807MTAA_Main.gobjSystm.mudtSYSTM[0].mintKAISYA = ModH0807MTAA_Main.gintIni会社;
            ModH0807MTAA_Main.gobjSystm.fncシステム_get();
            ModH0807MTAA_Main.gint期首 = ModH0807MTAA_Main.gobjSystm.mudtSYSTM[0].mintHAJIME;
            ModH0807MTAA_Main.gint締日 = ModH0807MTAA_Main.gobjSystm.mudtSYSTM[0].mintSIME;
            ModH0807MTAA_Main.gintMultipleTax = ModH0807MTAA_Main.gobjCommDB.MultipleTax;

            // Adds gdtbMain's columns and key once, from Load. A second call on the same table
            // would throw DuplicateNameException from Columns.Add, because Clear removes rows, not
            // columns.
            subMainDataTable_Set();
        }

        /// <summary>
        /// Runs once the host is shown. It wires the range form's events to the handlers in this
        /// class, hands it the definition arrays, fills its header and footer, then blocks in
        /// ShowDialog until the range form closes.
        /// </summary>
        private void FrmH0807MTA_Shown(object sender, System.EventArgs e)
        {
            System.Int32 intI;
            var f = ModH0807MTAA_Main.gFrmプリント範囲;

            // Shown fires only the first time a form is displayed, so each handler is attached
            // exactly once.
            f.Frmプリント範囲_ShownGo += gFrmプリント範囲_ShownGo;
            f.Frmプリント範囲_Disp_New_Go += gFrmプリント範囲_Disp_New_Go;
            f.Frmプリント範囲_Out += gFrmプリント範囲_Out;
            f.Frmプリント範囲_TxtIn += gFrmプリント範囲_TxtIn;
            f.Frmプリント範囲_Txtchg += gFrmプリント範囲_TxtChg;
            f.Frmプリント範囲_Rbn1Chg += gFrmプリント範囲_Rbn1Chg;
            f.Frmプリント範囲_Rbn2Chg += gFrmプリント範囲_Rbn2Chg;
            f.Frmプリント範囲_Rbn3Chg += gFrmプリント範囲_Rbn3Chg;
            f.Frmプリント範囲_Chk1Chg += gFrmプリント範囲_Chk1Chg;
            f.Frmプリント範囲_Chk2chg += gFrmプリント範囲_Chk2Chg;
            f.Frmプリント範囲_Lost += gFrmプリント範囲_Lost;

            f.PblnRbn2_Date_Syori = false;
            f.mstr画面定義_File = mstr画面定義_File;
            // The range form and this module work on the same arrays.
            f.gudtCommandData = ModH0807MTAA_Main.gudtCommandData;
            f.gudtチェックボックス項目Data = ModH0807MTAA_Main.gudtチェックボックス項目Data;
            f.gudtラジオボックス項目Data = ModH0807MTAA_Main.gudtラジオボックス項目Data;
            f.gudt項目Data = ModH0807MTAA_Main.gudt項目Data;

            // The report title comes from Memo1 of definition row 0. With the default definition
            // that field is "買掛管理表" followed by spaces, which RTrim removes. The CSV and PDF file
            // names are built from this title.
            ModH0807MTAA_Main.gHeaderTitle = Strings.RTrim(ModH0807MTAA_Main.gudt項目Data[0].mstrMemo1);
            f.Text = " ";

            //Header
            f.CntHP.mcntHP_Init();
            f.CntHP.mcntHP_NAME[0] = ModH0807MTAA_Main.gHeaderTitle;
            f.CntHP.mcntHP_NAME[1] = ModH0807MTAA_Main.gstrPGMID;
            f.CntHP.mcntHP_NAME[2] = ModH0807MTAA_Main.gstrVER;
            f.CntHP.mcntHP_NAME[3] = "店舗番号:";
            // The "####0" format prints at least one digit without padding, so store 7 shows as
            // "7".
            f.CntHP.mcntHP_NAME[4] = Strings.Format(ModH0807MTAA_Main.gintIni店舗, "####0");
            f.CntHP.mcntHP_NAME[5] = "端末番号:";
            f.CntHP.mcntHP_NAME[6] = Strings.Format(ModH0807MTAA_Main.gintIni端末, "####0");
            f.CntHP.mcntHP_NAME[7] = "担当者:";
            f.CntHP.mcntHP_NAME[8] = Strings.Format(ModH0807MTAA_Main.glngIni担当者, "####0");

            //xmlに記述のあったプリンター名を設定する。
            if (Strings.Len(Strings.Trim(mXml画面定義.Xmlプリンター)) > 0) {
                // Slot 11 is set only for a non-blank printer name. Strings.Trim returns an empty
                // string for null, so a missing element also skips it.
                f.CntHP.mcntHP_NAME[11] = mXml画面定義.Xmlプリンター;
            }

            f.CntHP.mcntHP_Disp();

            //Footer
            f.CntFP.mcntFP_Init();
            // Slot 0 is switched on along with the keys. F3, F8, F12 and the Shift keys 13 and 17
            // start switched off in the footer.
            f.CntFP.mcntFPintF_FUNC[0] = true;
            f.CntFP.mcntFPintF_FUNC[C_F終了] = true;
            f.CntFP.mcntFPstrL_NAME[C_F終了] = "F1";
            f.CntFP.mcntFPstrB_NAME[C_F終了] = "終了";
            f.CntFP.mcntFPcolBColor[C_F終了] = System.Drawing.Color.LightCoral;
            f.CntFP.mcntFPcolFColor[C_F終了] = System.Drawing.Color.Black;
            f.CntFP.mcntFPintF_FUNC[C_F中止] = false;
            f.CntFP.mcntFPstrL_NAME[C_F中止] = "F3";
            f.CntFP.mcntFPstrB_NAME[C_F中止] = "中止";
            f.CntFP.mcntFPcolBColor[C_F中止] = System.Drawing.Color.LightPink;
            f.CntFP.mcntFPcolFColor[C_F中止] = System.Drawing.Color.Red;
            f.CntFP.mcntFPintF_FUNC[C_F印刷] = true;
            f.CntFP.mcntFPstrL_NAME[C_F印刷] = "F5";
            f.CntFP.mcntFPstrB_NAME[C_F印刷] = "表示";
            f.CntFP.mcntFPcolBColor[C_F印刷] = ModH0807MTAA_Main.gcolB表示;
            f.CntFP.mcntFPcolFColor[C_F印刷] = ModH0807MTAA_Main.gcolF表示;
            f.CntFP.mcntFPintF_FUNC[C_F即印刷] = true;
            f.CntFP.mcntFPstrL_NAME[C_F即印刷] = "F6";
            f.CntFP.mcntFPstrB_NAME[C_F即印刷] = "即印字";
            f.CntFP.mcntFPcolBColor[C_F即印刷] = ModH0807MTAA_Main.gcolB即印字;
            f.CntFP.mcntFPcolFColor[C_F即印刷] = ModH0807MTAA_Main.gcolF即印字;
            f.CntFP.mcntFPintF_FUNC[C_FＰＤＦ] = true;
            f.CntFP.mcntFPstrL_NAME[C_FＰＤＦ] = "F7";
            f.CntFP.mcntFPstrB_NAME[C_FＰＤＦ] = "ＰＤＦ";
            f.CntFP.mcntFPcolBColor[C_FＰＤＦ] = ModH0807MTAA_Main.gcolBＰＤＦ;
            f.CntFP.mcntFPcolFColor[C_FＰＤＦ] = ModH0807MTAA_Main.gcolFＰＤＦ;
            f.CntFP.mcntFPintF_FUNC[C_FＣＳＶ] = false;
            f.CntFP.mcntFPstrL_NAME[C_FＣＳＶ] = "F8";
            f.CntFP.mcntFPstrB_NAME[C_FＣＳＶ] = "ＣＳＶ";
            f.CntFP.mcntFPcolBColor[C_FＣＳＶ] = ModH0807MTAA_Main.gcolBＣＳＶ;
            f.CntFP.mcntFPcolFColor[C_FＣＳＶ] = ModH0807MTAA_Main.gcolFＣＳＶ;

            f.CntFP.mcntFPintF_FUNC[C_F実行] = false;
            f.CntFP.mcntFPstrL_NAME[C_F実行] = "F12";
            f.CntFP.mcntFPstrB_NAME[C_F実行] = "実行";
            f.CntFP.mcntFPcolBColor[C_F実行] = System.Drawing.Color.White;
            f.CntFP.mcntFPcolFColor[C_F実行] = System.Drawing.Color.Black;

            f.CntFP.mcntFPintF_FUNC[C_F担当] = false;
            f.CntFP.mcntFPstrL_NAME[C_F担当] = "F1 ";
            f.CntFP.mcntFPstrB_NAME[C_F担当] = "担当者";
            f.CntFP.mcntFPcolBColor[C_F担当] = System.Drawing.Color.LightGray;
            f.CntFP.mcntFPcolFColor[C_F担当] = System.Drawing.Color.Black;

            f.CntFP.mcntFPintF_FUNC[C_F設定] = false;
            f.CntFP.mcntFPstrL_NAME[C_F設定] = "F5 ";
            f.CntFP.mcntFPstrB_NAME[C_F設定] = "設定";
            f.CntFP.mcntFPcolBColor[C_F設定] = System.Drawing.Color.LightGray;
            f.CntFP.mcntFPcolFColor[C_F設定] = System.Drawing.Color.Black;

            // Copies the key enabled flags of F1 to F12 and Shift+F1 to Shift+F12 (1 through 24).
            for (intI = C_F終了; intI <= 24; intI++) {
                f.Fkey[intI] = f.CntFP.mcntFPintF_FUNC[intI];
            }

            // Draws the footer from the flags above. The Fkey entries set after this call turn F3,
            // F8, 13 and 17 on in Fkey, while mcntFPintF_FUNC keeps them false. subFkey_Function
            // is given the Fkey values.
            f.CntFP.cntsubFP_Disp(1);

            f.mblnChk_Cancel = false;
            // Re-formats the operator code with five-digit padding, so 42, first shown as "42",
            // now reads "00042".
            f.CntHP.mcntHP_NAME[8] = Strings.Format(ModH0807MTAA_Main.glngIni担当者, "00000");
            f.CntHP.mcntHP_Disp();
            f.Fkey[C_F終了] = true;
            f.Fkey[C_F中止] = true;
            f.Fkey[C_F印刷] = true;
            f.Fkey[C_F即印刷] = true;
            f.Fkey[C_FＰＤＦ] = true;
            f.Fkey[C_FＣＳＶ] = true;
            f.Fkey[C_F担当] = true;
            f.Fkey[C_F設定] = true;
            f.subFkey_Function();

            // Blocks here until the range form closes. All report work happens in the event
            // handlers while this call waits.
            f.ShowDialog();

            // Mono ignores Close on a disabled form, so the hidden host is enabled to end.
            Enabled = true;
            Close();
            f = null;
        }

        #region "サブルーチン"

        private void subCommand_処理()
        {
        }
        #endregion

        /// <summary>
        /// Handlers are attached before InitializeComponent so that Load, Shown and FormClosed all
        /// reach this class. The serializer, file path and encoding must exist before Load reads
        /// the definition.
        /// </summary>
        public mFrmH0807MTA()
        {
            FormClosed += mFrmH0807MTA_FormClosed;
            Load += mFrmH0807MTA_Load;
            Shown += FrmH0807MTA_Shown;
            serializer = new System.Xml.Serialization.XmlSerializer(typeof(mFrmH0807MTA.XmlData));
            // Starts with a backslash so it can be appended directly to a directory path without a
            // separator.
            mstr画面定義_File = @"\INI\H0807MTA_買掛管理表.xml";
            Shift_JIS = System.Text.Encoding.GetEncoding("Shift_JIS");
            mXml画面定義 = new mFrmH0807MTA.XmlData();
            mdecRec_Cnt = default(decimal);
            mdecRec_Cnt_M = default(decimal);
            mdecRec_Cnt_T = default(decimal);
            InitializeComponent();
        }

        //構成体からデータ取得
        private void subXml_画面定義_Read()
        {
            // Chooses the definition file, then parses it. With gintSYS_TYPE 1 the system
            // directory copy is used and the startup folder copy is the fallback. Any other type
            // uses only the startup folder.
            System.IO.StreamReader objStreamReader;
            var objCommDB = ModH0807MTAA_Main.gobjCommDB;
            if (objCommDB.gintSYS_TYPE == 1) {
                //共通処理部モジュールのローカルではなく、本物のINIを見に行く
                mstrXml画面定義_File = objCommDB.mstrSYSTEM_DIR + mstr画面定義_File;

                if (!System.IO.File.Exists(mstrXml画面定義_File)) {
                    //ネットワークの接続権限ないとログインできんので、アプリケーション直下のを参照に行く
                    mstrXml画面定義_File = ModH0807MTAA_Main.gstrAPL_PATH + mstr画面定義_File;
                }
            } else {
                //'アプリケーション直下のを参照に行く
                mstrXml画面定義_File = ModH0807MTAA_Main.gstrAPL_PATH + mstr画面定義_File;
            }
            objCommDB = null;

            // subXml_to_項目Data runs inside the try. An invalid number, or a line with too few
            // comma fields, therefore lands in the catch just like a malformed XML document.
            if (System.IO.File.Exists(mstrXml画面定義_File)) {
                objStreamReader = new System.IO.StreamReader(mstrXml画面定義_File, Shift_JIS);
                try {
                    object objData = serializer.Deserialize(objStreamReader);
                    this.mXml画面定義 = objData == null ? default(mFrmH0807MTA.XmlData) : (mFrmH0807MTA.XmlData)objData;
                    objStreamReader.Close();
                    subXml_to_項目Data();
                } catch (System.Exception) {
                    // On any error, the definition error message is shown, the reader is closed,
                    // and Close is requested. The item arrays may already be partly filled at that
                    // point.
                    var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                    if (clsCommDB.FncGET_MSG(90, 90)) {
                        Interaction.MsgBox(clsCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                    }

                    clsCommDB = null;
                    objStreamReader.Close();
                    //'プログラム終了
                    Close();
                }
            } else {
                //ファイルがなかった場合の初期値作成
                subXML_NoFile();
                subXml_to_項目Data();
            }
        }

        //XMLが存在しない場合の初期値
        private void subXML_NoFile()
        {
            // Xml名称 is a heading row listing the field order of the item lines below, and nothing
            // parses it. Field 0 of each line (Use, Notuse and so on) is not read either, because
            // parsing starts at field 1, so the Flag field is what counts. Xml店舗 traces as: Name
            // "店舗コード*: ", Flag 0001 gives 1, Key 001, PosX 220, PosY 124, InitTo 0000000099999
            // gives 99999, and NnsMaxByte 5.
            mXml画面定義.Xml名称 = "Dummy,Name              ,Flag,Key,PosX,PosY,Inde,Tabs,Home,Order,Note,NoteContents          ,ToTxtFlag,InitFrom,     InitTo       ,NnsMaxByte,CopyFlag,Memo1                                                      ,Meno2             ,";
            mXml画面定義.Xmlタイトル = "Use   ,             ,0001,000,0000,0000,0000,0000,0999,00000,0000,                      ,000000000,0000000000000,0000000000000,0000000000,00000000,買掛管理表                                             ,                  ,";
            mXml画面定義.Xml店舗 = "Use   \u3000\u3000,店舗コード*: ,0001,001,0220,0124,0001,0001,0003,00001,0000,店舗                  ,000000001,0000000000000,0000000099999,0000000005,00000001,店舗を設定してください。\u3000０－９９９９９                   ,                  ,";
            mXml画面定義.Xml年月 = "Use       ,基準年月*:   ,0001,002,0220,0176,0002,0001,0900,00000,0002,年月                  ,000000000,0000000000000,0000000999999,0000000007,00000000,年月を設定してください。                                   ,                  ,";
            mXml画面定義.Xml日付 = "Use       ,基準日付*:   ,0001,003,0220,0201,0003,0001,0900,00000,0002,日付                  ,000000001,0000000000000,0000099999999,0000000010,00000000,日付を設定してください。                                   ,                  ,";
            mXml画面定義.Xml大分類 = "Notuse  ,大分類*:     ,0000,004,0220,0232,0000,0001,0007,00000,0000,大分類                ,000000001,0000000000000,0000000009999,0000000004,00000001,大分類を設定してください。　０－９９９９                   ,                  ,";
            mXml画面定義.Xml分類 = "Notuse    ,分類*:       ,0000,005,0220,0232,0000,0001,0006,00000,0000,分類                  ,000000001,0000000000000,0000000009999,0000000004,00000001,分類を設定してください。　０－９９９９                     ,                  ,";
            mXml画面定義.Xml部門 = "Notuse    ,部門*:       ,0000,006,0220,0282,0000,0001,0005,00001,0000,部門                  ,000000000,0000000000000,0000000009999,0000000004,00000001,部門を設定してください。　０－９９９９                     ,                  ,";
            mXml画面定義.Xml仕入先 = "Use     ,仕入先*:     ,0001,007,0220,0293,0005,0001,0008,00001,0000,仕入先                ,000000001,0000000000000,0000000999999,0000000006,00000001,仕入先を設定してください。　０－９９９９９９               ,                  ,";
            mXml画面定義.Xmlメーカー = "Notuse,メーカー*:   ,0000,008,0220,0382,0000,0001,0009,00001,0000,メーカー              ,000000000,0000000000000,0000999999999,0000000009,00000001,メーカーを設定してください。　０－９９９９９９９９９       ,                  ,";
            mXml画面定義.Xml商品 = "Notuse    ,商品*:       ,0000,009,0220,0332,0000,0001,0101,00001,0000,商品　　              ,000000000,0000000000000,9999999999999,0000000013,00000001,商品を設定してください。　０－９９９９９９９９９           ,                  ,";
            mXml画面定義.Xml得意先 = "Notuse  ,得意先*:     ,0000,010,0220,0554,0000,0001,0022,00001,0000,得意先　              ,000000001,0000000000000,9999999999999,0000000013,00000001,得意先を設定してください。　０－９９９９９９９９９         ,                  ,";
            mXml画面定義.Xml担当者 = "Notuse  ,担当者*:   　,0000,011,0220,0234,0000,0001,0014,00001,0000,担当者　　            ,000000001,0000000000000,0000000099999,0000000005,00000001,担当者を設定してください。　０－９９９９９９９９９         ,                  ,";
            mXml画面定義.Xmlクラス = "Notuse  ,クラス*:   　,0000,012,0220,0432,0000,0001,0023,00001,0000,クラス　　            ,000000001,0000000000000,0000000009999,0000000004,00000001,クラスを設定してください。　０－９９９９                   ,                  ,";
            mXml画面定義.Xml委託 = "Notuse    ,委託   :     ,0000,013,0220,0554,0000,0001,0999,00001,0000,委託\u3000\u3000\u3000            ,000000001,0000000000000,0000000000009,0000000001,00000001,委託を設定してください。\u3000０－９  \u3000\u3000               \u3000\u3000\u3000,                  ,";
            mXml画面定義.Xmlレポート = "Use　 ,締日 :    　 ,0001,015,0220,0236,0004,0001,0999,00001,0001,00-基準日付 ??-締日基準 ,000000000,0000000000000,00000000099,0000000002,00000001,締日を設定してください。０＝基準日付範囲　？？＝締日　９９＝月末,                  ,";
            mXml画面定義.Xmlレジ = "NotUse    ,レジ番号 :   ,0000,015,0220,0480,0000,0001,0999,00001,0000,レジ番号\u3000            ,000000001,0000000000000,0000000009999,0000000004,00000001,レジ番号を設定してください。\u3000０－９９９９  \u3000\u3000      \u3000\u3000 ,                  ,";
            // Layout of the check and radio lines: field 1 is the group flag, and fields 2 to 6
            // are the caption, X, Y, width and height. Each of six options takes four fields
            // (state, X, Y, caption), starting at fields 7, 11, 15, 19, 23 and 27. State 1 or 2
            // sets the option's flag, 2 also marks it checked, and 0 clears both. Here 個別店舗 is
            // offered unchecked and 店舗合計 starts checked.
            mXml画面定義.Xmlチェック1 = "Use     ,1,プリント店舗  ,220,430,590,062,1,152,024,個別店舗  ,2,388,024,店舗合計  ,0,588,024,NotUse    ,0,788,024,NotUse    ,0,588,024,NotUse    ,0,588,024,box6    ,,,";
            mXml画面定義.Xmlチェック2 = "Use     ,1,一部項目      ,220,500,590,062,1,152,024,表示しない,0,388,024,店舗合計  ,0,588,024,NotUse    ,0,788,024,NotUse    ,0,588,024,NotUse    ,0,588,024,box6    ,,,";
            // Both radio lines set state 2 on their first option, so that option starts selected.
            // Field 1 of each is 1, which lets sub問合せ実行処理 read the form's radio buttons for that
            // group.
            mXml画面定義.Xmlラジオ1 = "　Use     ,1,出力順    　  ,820,110,180,150,2,030,040,仕入先ｺｰﾄﾞ,1,030,080,仕入先名  ,0,040,120,メーカー別,0,040,150,クラス別  ,0,588,024,NotUse    ,0,588,024,NotUse  ,,,";
            mXml画面定義.Xmlラジオ2 = "\u3000Use     ,1,プリント条件  ,820,280,180,150,2,030,040,取引有のみ,1,030,080,全  て    ,0,040,120,メーカー  ,0,040,160,４半期    ,0,040,200,年\u3000次    ,1,040,240,期間指定,,,";
            // Field 1 is 0, so this group's mintFlag is 0 however field 0 reads.
            mXml画面定義.Xmlラジオ3 = "　使用禁止,0,月範囲は      ,220,480,590,062,1,152,024,カレンダー,1,338,024,締日単位  ,0,040,110,NotUse    ,0,040,150,NotUse    ,0,040,190,NotUse    ,0,060,240,NotUse  ,,,";
            // Header lines need at least 31 comma fields, because sub帳票ヘッダー項目定義変換処理 reads indexes
            // 1 to 30. The runs of trailing commas supply the empty ones.
            mXml画面定義.Xml帳票ヘッダーA = "Dummy,仕\u3000\u3000入\u3000\u3000先,繰越残高,掛仕入,消費税,支払,買掛残高,掛返品仕入,現金仕入,当月仕入合計,当年仕入合計,,,,,,,,,,,,,,,,,,,,,,";
            mXml画面定義.Xml帳票ヘッダーB = "Dummy,    ,        ,         ,        ,        ,      ,      ,        ,        ,      ,      ,        ,        ,      ,      ,,,,,,,,,,,,,,,,,";
            mXml画面定義.Xml帳票ヘッダーC = "Dummy,商品,商品名称,売上数量,売上金額,構成比,前年比,売上数量,売上金額,構成比,前年比,売上数量,売上金額,構成比,前年比,,,,,,,,,,,,,,,,,";
            mXml画面定義.Xml帳票ヘッダーD = "Dummy,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,,";
            mXml画面定義.Xmlプリンター = "";
            // The folder part of mstrXml画面定義_File must already exist. StreamWriter creates the
            // file, or overwrites it because append is false, and writes Shift_JIS text that the
            // next start reads back.
            var streamWriter = new System.IO.StreamWriter(mstrXml画面定義_File, false, Shift_JIS);
            serializer.Serialize(streamWriter, mXml画面定義);
            streamWriter.Close();
        }

        //構成体から項目情報変数へ設定

        private void subXml_to_項目Data()
        {
            //タイトル
            ModH0807MTAA_Main.gudt項目Data[0].mintHome = 14;
            // The title line goes through the same converter as the items. That converter assigns
            // mintHome again from field 8, so with the default definition row 0 ends with mintHome
            // 999 rather than the 14 set just above.
            string[] strData = Strings.Split(mXml画面定義.Xmlタイトル, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, 0);

            strData = Strings.Split(mXml画面定義.Xml店舗, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_店舗);

            strData = Strings.Split(mXml画面定義.Xml年月, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_年月);

            strData = Strings.Split(mXml画面定義.Xml日付, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_日付);

            strData = Strings.Split(mXml画面定義.Xml大分類, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_大分);

            strData = Strings.Split(mXml画面定義.Xml分類, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_分類);

            strData = Strings.Split(mXml画面定義.Xml部門, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_部門);

            strData = Strings.Split(mXml画面定義.Xml仕入先, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_仕入先);

            strData = Strings.Split(mXml画面定義.Xmlメーカー, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_メーカー);

            strData = Strings.Split(mXml画面定義.Xml商品, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_商品);

            strData = Strings.Split(mXml画面定義.Xml得意先, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_得意先);

            strData = Strings.Split(mXml画面定義.Xml担当者, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_担当者);

            strData = Strings.Split(mXml画面定義.Xmlクラス, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_クラス);

            strData = Strings.Split(mXml画面定義.Xml委託, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_委託);

            // Each item line must split into at least 19 pieces, indexes 0 to 18. The trailing
            // comma adds an empty 20th piece that nothing reads.
            strData = Strings.Split(mXml画面定義.Xmlレポート, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_レポート);

            strData = Strings.Split(mXml画面定義.Xmlレジ, ",", -1, CompareMethod.Binary);
            sub各項目定義変換処理(strData, C_レジ);

            strData = Strings.Split(mXml画面定義.Xmlチェック1, ",", -1, CompareMethod.Binary);
            subチェックボックス定義変換処理(strData, C_チェック1);

            strData = Strings.Split(mXml画面定義.Xmlチェック2, ",", -1, CompareMethod.Binary);
            subチェックボックス定義変換処理(strData, C_チェック2);

            strData = Strings.Split(mXml画面定義.Xmlラジオ1, ",", -1, CompareMethod.Binary);
            subラジオボックス定義変換処理(strData, C_ラジオ1);

            strData = Strings.Split(mXml画面定義.Xmlラジオ2, ",", -1, CompareMethod.Binary);
            subラジオボックス定義変換処理(strData, C_ラジオ2);

            strData = Strings.Split(mXml画面定義.Xmlラジオ3, ",", -1, CompareMethod.Binary);
            subラジオボックス定義変換処理(strData, C_ラジオ3);

            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーA, ",", -1, CompareMethod.Binary);
            sub帳票ヘッダー項目定義変換処理(strData, C_ヘッダー1);

            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーB, ",", -1, CompareMethod.Binary);
            sub帳票ヘッダー項目定義変換処理(strData, C_ヘッダー2);

            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーC, ",", -1, CompareMethod.Binary);
            sub帳票ヘッダー項目定義変換処理(strData, C_ヘッダー3);

            strData = Strings.Split(mXml画面定義.Xml帳票ヘッダーD, ",", -1, CompareMethod.Binary);
            sub帳票ヘッダー項目定義変換処理(strData, C_ヘッダー4);

            // The printer name is copied as it is, blank or not. Shown separately puts a non-blank
            // name into the header.
            ModH0807MTAA_Main.gstrPrinterNm = mXml画面定義.Xmlプリンター;

            // The command line is split last. The range form receives gudtCommandData in Shown,
            // after this has run.
            strData = Strings.Split(mstrCommand, ",", -1, CompareMethod.Binary);
            subＣｏｍｍａｎｄ項目定義変換処理(strData);
        }

        private void subＣｏｍｍａｎｄ項目定義変換処理(string[] strData)
        {
            // Copies at most the first five comma pieces into gudtCommandData[1] to [5]. Extra
            // pieces are ignored, and slots with no piece keep their old value. An empty command
            // line splits into one empty piece, so slot 1 becomes an empty string. For example,
            // "A,B" sets [1] to A and [2] to B.
            for (int strDataI = 0, loopTo = strData.GetUpperBound(0); strDataI <= loopTo; strDataI++) {
                switch (strDataI) {
                    case 0:
                        ModH0807MTAA_Main.gudtCommandData[1].mstrCommand = strData[0];
                        break;
                    case 1:
                        ModH0807MTAA_Main.gudtCommandData[2].mstrCommand = strData[1];
                        break;
                    case 2:
                        ModH0807MTAA_Main.gudtCommandData[3].mstrCommand = strData[2];
                        break;
                    case 3:
                        ModH0807MTAA_Main.gudtCommandData[4].mstrCommand = strData[3];
                        break;
                    case 4:
                        ModH0807MTAA_Main.gudtCommandData[5].mstrCommand = strData[4];
                        break;
                }
            }
        }

        private void sub帳票ヘッダー項目定義変換処理(string[] strData, System.Int32 intI)
        {
            // Copies fields 1 to 30 into the thirty header names of the chosen slot. Field 0 is
            // the label and is skipped, and a line with fewer than 31 pieces throws
            // IndexOutOfRangeException.
            var Data = ModH0807MTAA_Main.gudt帳票ヘッダー項目Data;
            Data[intI].mstrHeaderNm1 = strData[1];
            Data[intI].mstrHeaderNm2 = strData[2];
            Data[intI].mstrHeaderNm3 = strData[3];
            Data[intI].mstrHeaderNm4 = strData[4];
            Data[intI].mstrHeaderNm5 = strData[5];
            Data[intI].mstrHeaderNm6 = strData[6];
            Data[intI].mstrHeaderNm7 = strData[7];
            Data[intI].mstrHeaderNm8 = strData[8];
            Data[intI].mstrHeaderNm9 = strData[9];
            Data[intI].mstrHeaderNm10 = strData[10];
            Data[intI].mstrHeaderNm11 = strData[11];
            Data[intI].mstrHeaderNm12 = strData[12];
            Data[intI].mstrHeaderNm13 = strData[13];
            Data[intI].mstrHeaderNm14 = strData[14];
            Data[intI].mstrHeaderNm15 = strData[15];
            Data[intI].mstrHeaderNm16 = strData[16];
            Data[intI].mstrHeaderNm17 = strData[17];
            Data[intI].mstrHeaderNm18 = strData[18];
            Data[intI].mstrHeaderNm19 = strData[19];
            Data[intI].mstrHeaderNm20 = strData[20];
            Data[intI].mstrHeaderNm21 = strData[21];
            Data[intI].mstrHeaderNm22 = strData[22];
            Data[intI].mstrHeaderNm23 = strData[23];
            Data[intI].mstrHeaderNm24 = strData[24];
            Data[intI].mstrHeaderNm25 = strData[25];
            Data[intI].mstrHeaderNm26 = strData[26];
            Data[intI].mstrHeaderNm27 = strData[27];
            Data[intI].mstrHeaderNm28 = strData[28];
            Data[intI].mstrHeaderNm29 = strData[29];
            Data[intI].mstrHeaderNm30 = strData[30];
        }

        //画面各項目の定義値を項目DATAに設定
        private void subチェックボックス定義変換処理(string[] strData, System.Int32 intI)
        {
            // Fills one check-box group from its definition line, skipping field 0.
            // Conversions.ToBoolean gives true for state 1 or 2 and false for 0. The same state
            // text is read again below as an integer to decide the checked state.
            var Data = ModH0807MTAA_Main.gudtチェックボックス項目Data;
            Data[intI].mintFlag = Conversions.ToInteger(strData[1]);
            Data[intI].mstrGbxNm = strData[2];
            Data[intI].mintLocationX = Conversions.ToInteger(strData[3]);
            Data[intI].mintLocationY = Conversions.ToInteger(strData[4]);
            Data[intI].mintSizeWidth = Conversions.ToInteger(strData[5]);
            Data[intI].mintSizeHeight = Conversions.ToInteger(strData[6]);
            Data[intI].mblnchkNm1Flag = Conversions.ToBoolean(strData[7]);
            Data[intI].mintchkNm1_X = Conversions.ToInteger(strData[8]);
            Data[intI].mintchkNm1_Y = Conversions.ToInteger(strData[9]);
            Data[intI].mstrchkNm1 = strData[10];
            Data[intI].mblnchkNm2Flag = Conversions.ToBoolean(strData[11]);
            Data[intI].mintchkNm2_X = Conversions.ToInteger(strData[12]);
            Data[intI].mintchkNm2_Y = Conversions.ToInteger(strData[13]);
            Data[intI].mstrchkNm2 = strData[14];
            Data[intI].mblnchkNm3Flag = Conversions.ToBoolean(strData[15]);
            Data[intI].mintchkNm3_X = Conversions.ToInteger(strData[16]);
            Data[intI].mintchkNm3_Y = Conversions.ToInteger(strData[17]);
            Data[intI].mstrchkNm3 = strData[18];
            Data[intI].mblnchkNm4Flag = Conversions.ToBoolean(strData[19]);
            Data[intI].mintchkNm4_X = Conversions.ToInteger(strData[20]);
            Data[intI].mintchkNm4_Y = Conversions.ToInteger(strData[21]);
            Data[intI].mstrchkNm4 = strData[22];
            Data[intI].mblnchkNm5Flag = Conversions.ToBoolean(strData[23]);
            Data[intI].mintchkNm5_X = Conversions.ToInteger(strData[24]);
            Data[intI].mintchkNm5_Y = Conversions.ToInteger(strData[25]);
            Data[intI].mstrchkNm5 = strData[26];
            Data[intI].mblnchkNm6Flag = Conversions.ToBoolean(strData[27]);
            Data[intI].mintchkNm6_X = Conversions.ToInteger(strData[28]);
            Data[intI].mintchkNm6_Y = Conversions.ToInteger(strData[29]);
            Data[intI].mstrchkNm6 = strData[30];

            // Check boxes are independent, so every option with state 2 is marked checked. These
            // flags are only ever set to true here, never cleared, so a slot filled a second time
            // keeps a checked state from the first fill.
            if (Conversions.ToInteger(strData[7]) == 2) {
                Data[intI].mblnchkNm1_Chk = true;
            }
            if (Conversions.ToInteger(strData[11]) == 2) {
                Data[intI].mblnchkNm2_Chk = true;
            }
            if (Conversions.ToInteger(strData[15]) == 2) {
                Data[intI].mblnchkNm3_Chk = true;
            }
            if (Conversions.ToInteger(strData[19]) == 2) {
                Data[intI].mblnchkNm4_Chk = true;
            }
            if (Conversions.ToInteger(strData[23]) == 2) {
                Data[intI].mblnchkNm5_Chk = true;
            }
            if (Conversions.ToInteger(strData[27]) == 2) {
                Data[intI].mblnchkNm6_Chk = true;
            }
        }

        //画面各項目の定義値を項目DATAに設定
        private void subラジオボックス定義変換処理(string[] strData, System.Int32 intI)
        {
            var Data = ModH0807MTAA_Main.gudtラジオボックス項目Data;
            Data[intI].mintFlag = Conversions.ToInteger(strData[1]);
            Data[intI].mstrGbxNm = strData[2];
            Data[intI].mintLocationX = Conversions.ToInteger(strData[3]);
            Data[intI].mintLocationY = Conversions.ToInteger(strData[4]);
            Data[intI].mintSizeWidth = Conversions.ToInteger(strData[5]);
            Data[intI].mintSizeHeight = Conversions.ToInteger(strData[6]);
            Data[intI].mblnchkNm1Flag = Conversions.ToBoolean(strData[7]);
            Data[intI].mintchkNm1_X = Conversions.ToInteger(strData[8]);
            Data[intI].mintchkNm1_Y = Conversions.ToInteger(strData[9]);
            Data[intI].mstrchkNm1 = strData[10];
            Data[intI].mblnchkNm2Flag = Conversions.ToBoolean(strData[11]);
            Data[intI].mintchkNm2_X = Conversions.ToInteger(strData[12]);
            Data[intI].mintchkNm2_Y = Conversions.ToInteger(strData[13]);
            Data[intI].mstrchkNm2 = strData[14];
            Data[intI].mblnchkNm3Flag = Conversions.ToBoolean(strData[15]);
            Data[intI].mintchkNm3_X = Conversions.ToInteger(strData[16]);
            Data[intI].mintchkNm3_Y = Conversions.ToInteger(strData[17]);
            Data[intI].mstrchkNm3 = strData[18];
            Data[intI].mblnchkNm4Flag = Conversions.ToBoolean(strData[19]);
            Data[intI].mintchkNm4_X = Conversions.ToInteger(strData[20]);
            Data[intI].mintchkNm4_Y = Conversions.ToInteger(strData[21]);
            Data[intI].mstrchkNm4 = strData[22];
            Data[intI].mblnchkNm5Flag = Conversions.ToBoolean(strData[23]);
            Data[intI].mintchkNm5_X = Conversions.ToInteger(strData[24]);
            Data[intI].mintchkNm5_Y = Conversions.ToInteger(strData[25]);
            Data[intI].mstrchkNm5 = strData[26];
            Data[intI].mblnchkNm6Flag = Conversions.ToBoolean(strData[27]);
            Data[intI].mintchkNm6_X = Conversions.ToInteger(strData[28]);
            Data[intI].mintchkNm6_Y = Conversions.ToInteger(strData[29]);
            Data[intI].mstrchkNm6 = strData[30];

            // Unlike the check boxes, this else-if chain marks only the first option whose state
            // is 2, so a group never starts with two selections. With states 1, 2, 2, only option
            // 2 is checked.
            if (Conversions.ToInteger(strData[7]) == 2) {
                Data[intI].mblnchkNm1_Chk = true;
            }
            else if (Conversions.ToInteger(strData[11]) == 2) {
                Data[intI].mblnchkNm2_Chk = true;
            }
            else if (Conversions.ToInteger(strData[15]) == 2) {
                Data[intI].mblnchkNm3_Chk = true;
            }
            else if (Conversions.ToInteger(strData[19]) == 2) {
                Data[intI].mblnchkNm4_Chk = true;
            }
            else if (Conversions.ToInteger(strData[23]) == 2) {
                Data[intI].mblnchkNm5_Chk = true;
            }
            else if (Conversions.ToInteger(strData[27]) == 2) {
                Data[intI].mblnchkNm6_Chk = true;
            }
        }

        //画面各項目の定義値を項目DATAに設定
        private void sub各項目定義変換処理(string[] strData, System.Int32 intI)
        {
            // Field 0 is skipped, and fields 1 to 18 map in order to the heading row in Xml名称.
            // Numeric fields go through Conversions.ToInteger or ToLong, so zero-padded text such
            // as "0000000099999" reads as 99999, and text that is not numeric throws.
            var Data = ModH0807MTAA_Main.gudt項目Data;
            Data[intI].mstrName = strData[1];
            Data[intI].mintFlag = Conversions.ToInteger(strData[2]);
            Data[intI].mintKey = Conversions.ToInteger(strData[3]);
            Data[intI].mintPosX = Conversions.ToInteger(strData[4]);
            Data[intI].mintPosY = Conversions.ToInteger(strData[5]);
            Data[intI].mintIndex = Conversions.ToInteger(strData[6]);
            Data[intI].mintTabStop = Conversions.ToInteger(strData[7]);
            Data[intI].mintHome = Conversions.ToInteger(strData[8]);
            Data[intI].mintOrder = Conversions.ToInteger(strData[9]);
            Data[intI].mintNoteFlag = Conversions.ToInteger(strData[10]);
            Data[intI].mstrNoteContents = strData[11];
            Data[intI].mintToTxtFlag = Conversions.ToInteger(strData[12]);
            Data[intI].mlngInitFrom = Conversions.ToLong(strData[13]);
            Data[intI].mlngInitTo = Conversions.ToLong(strData[14]);
            Data[intI].mintNnsMaxByte = Conversions.ToInteger(strData[15]);
            Data[intI].mintCopyFlag = Conversions.ToInteger(strData[16]);
            Data[intI].mstrMemo1 = strData[17];
            Data[intI].mstrMemo2 = strData[18];

        }

        public void gFrmプリント範囲_TxtIn(int e)
        {

            switch (e) {
                case C_店舗F:
                    break;
                case C_年月F:
                    break;
                case C_日付F:
                    break;
                case C_大分F:
                    break;
                case C_分類F:
                    break;
                case C_部門F:
                    break;
                case C_仕入先F:
                    break;
                case C_メーカーF:
                    break;
                case C_商品F:
                    break;
                case C_得意先F:
                    break;
                case C_担当者F:
                    break;
                case C_クラスF:
                    break;
                case C_委託F:
                    break;
                case C_レポートF:
                    break;
                case C_店舗T:
                    break;
                case C_年月T:
                    break;
                case C_日付T:
                    break;
                case C_大分T:
                    break;
                case C_分類T:
                    break;
                case C_部門T:
                    break;
                case C_仕入先T:
                    break;
                case C_商品T:
                    break;
                case C_得意先T:
                    break;
                case C_担当者T:
                    break;
                case C_クラスT:
                    break;
                case C_委託T:
                    break;
                case C_レポートT:
                    break;
            }
        }

        /// <summary>
        /// Runs when the range form reports it has been shown. It refreshes the title and puts the
        /// cursor in the store From box, or in the 年月 From box when the store box is disabled.
        /// </summary>
        public void gFrmプリント範囲_ShownGo()
        {
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;

            frm.CntHP.mcntHP_NAME[0] = ModH0807MTAA_Main.gHeaderTitle;
            frm.CntHP.mcntHP_Disp();

            frm.txt店舗From.Focus();
            if (frm.txt店舗From.Enabled) {
                frm.txt店舗From.Focus();
                frm.txt店舗From.SelectAll();
            }
            else {
                frm.txt年月From.Focus();
                frm.txt年月From.SelectAll();
            }
            frm = null;
        }

        //Frm検索OPEN時の処理
        public void gFrmプリント範囲_Disp_New_Go()
        {
            // Store boxes are laid out only when the processing store setting is 99999.
            // gintSyoiTenpo then picks one of four layouts, and any other value leaves the
            // controls as the range form built them.
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;

            switch (ModH0807MTAA_Main.gintIni処理店舗) {
                case 99999:
                    switch (ModH0807MTAA_Main.gintSyoiTenpo) {
                        // Layout 0 disables the store boxes and hides their drop-downs. The query
                        // still reads whatever text the boxes hold, through Fnc実行条件チェック and
                        // sub買掛売掛明細_共通項目作成.
                        case 0:
                            //店舗From To 会社全体 不可
                            frm.txt店舗From.Enabled = false;
                            frm.txt店舗To.Enabled = false;
                            frm.cbo店舗From.Visible = false;
                            frm.cbo店舗To.Visible = false;
                            break;
                        // Layout 1 fixes both boxes to this terminal's own store and locks them:
                        // store 12 gives From 12 and To 12.
                        case 1: //個別店舗 可 DropDown 非表示
                            frm.txt店舗From.Text = Strings.Format(ModH0807MTAA_Main.gintIni店舗, "0");
                            frm.txt店舗To.Text = Strings.Format(ModH0807MTAA_Main.gintIni店舗, "0");
                            frm.txt店舗From.Enabled = false;
                            frm.txt店舗To.Enabled = false;
                            frm.cbo店舗From.Visible = false;
                            frm.cbo店舗To.Visible = false;
                            break;
                        // Layout 2 leaves both boxes and both drop-downs open, so any store range
                        // can be typed.
                        case 2:
                            //店舗From To DropDown 表示
                            frm.txt店舗From.Enabled = true;
                            frm.txt店舗To.Enabled = true;
                            frm.cbo店舗From.Visible = true;
                            frm.cbo店舗To.Visible = true;
                            frm.txt店舗From.SelectAll();
                            break;
                        // Layout 3 leaves only the From box editable and hides the To side.
                        // Because txt店舗To is then not visible, Fnc実行条件チェック takes the end store
                        // from the From box.
                        case 3: //個別店舗　締日個別は可能
                            frm.txt店舗From.Text = Strings.Format(ModH0807MTAA_Main.gintIni店舗, "0");
                            frm.txt店舗To.Text = Strings.Format(ModH0807MTAA_Main.gintIni店舗, "0");
                            frm.txt店舗From.Enabled = true;
                            frm.cbo店舗From.Visible = true;
                            frm.lbl店舗から.Visible = false;
                            frm.lbl店舗NmTo.Visible = false;
                            frm.txt店舗To.Visible = false;
                            frm.cbo店舗To.Visible = false;
                            frm.txt店舗From.SelectAll();
                            break;
                    }
                    // Applies the closing-day layout once up front, so the date boxes match the
                    // default closing day before the user edits anything.
                    Sub締日処理();

                    if (frm.gudt項目Data[C_店舗].mintFlag == 1) {
                        frm.txt店舗From.Focus();
                    }
                    else {
                        frm.txt日付From.Focus();
                    }
                    break;
                // For a specific processing store, the store boxes are not touched here and
                // Sub締日処理 is not run. The query is then limited to that store by sub買掛売掛明細_共通項目作成.
                default: //　個別処理店舗の場合(処理店舗が99999以外の場合)
                    frm.txt日付From.Focus();
                    break;
            }

            frm = null;
        }

        public void gFrmプリント範囲_TxtChg(int e)
        {
            switch (e) {
                case C_店舗F: //店舗From
                case C_店舗T: //店舗To
                case C_締日: //締日　締日変更
                    break;
            }
        }

        /// <summary>
        /// Re-applies the closing-day logic whenever 年月 From or the closing-day box loses focus,
        /// unless the range form has flagged a cancel. The flag is cleared afterwards in every
        /// case, so it affects only one focus change.
        /// </summary>
        public void gFrmプリント範囲_Lost(System.Int32 e)
        {
            // Returns without doing anything once gFrmプリント範囲 is null, which FormClosed sets.
            if (ModH0807MTAA_Main.gFrmプリント範囲 == null)
                return;
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;

            if (!frm.mblnChk_Cancel) {
                switch (e) {
                    case C_年月F: //年月From
                    case C_レポートF: //締日
                        Sub締日処理();
                        break;
                }
            }

            frm.mblnChk_Cancel = false;
            frm = null;
        }

        //'
        //' ＜締日処理＞
        //'

        private void Sub締日処理()
        {
            // Derives the date boxes from the 年月 From text and the closing day. "2024/05" loses
            // its slash and Val reads 202405, while text that Val cannot read gives 0. Closing day
            // 0 shows both date boxes for a free range. Any other value hides the From side and
            // fills only the To date.
            System.Int32 intDate;
            System.Int32 intYyyymm;
            System.Int32 intShimebi;
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;

            intYyyymm = Conversions.ToInteger(Math.Round(Conversion.Val(Strings.Replace(frm.txt年月From.Text, "/", "", 1, -1, CompareMethod.Binary))));
            intShimebi = Conversions.ToInteger(Math.Round(Conversion.Val(frm.txtレポートFrom.Text)));

            intDate = 0;
            if (intShimebi == 0) {
                frm.txt日付From.Visible = true;
                frm.cbo日付From.Visible = true;
                frm.txt日付To.Visible = true;
            }
            else {
                frm.txt日付From.Visible = false;
                frm.cbo日付From.Visible = false;
                frm.txt日付To.Visible = true;
                // Closing days 1 to 27 are used as they are.
                if (intShimebi < 28) {
                    // For example, 202405 with closing day 20 gives 20240520, which the
                    // "0000/00/00" format shows as 2024/05/20.
                    intDate = intYyyymm * 100 + intShimebi;
                    frm.txt日付To.Text = Strings.Format(intDate, "0000/00/00");
                }
                else {
                    // A closing day of 28 or more is rewritten as 99 in the box itself. The date
                    // manager is then asked for the range around the first of the month, and the
                    // To date becomes whatever mintEnd月日付 holds after both calls.
                    frm.txtレポートFrom.Text = "99";
                    intShimebi = 99;
                    intDate = intYyyymm * 100 + 1;

                    //'日付管理
                    cls共通.mCls日付管理 obj日付管理 = ModH0807MTAA_Main.gobj日付管理;
                    obj日付管理.mint期首 = ModH0807MTAA_Main.gint期首;
                    obj日付管理.mint締日 = intShimebi;
                    obj日付管理.mint週開始 = ModH0807MTAA_Main.gintIni週開始曜日;
                    obj日付管理.mintStartDate = intDate;
                    obj日付管理.mintEndDate = intDate;
                    obj日付管理.Fnc日付範囲取得();
                    obj日付管理.Fnc年月範囲取得();

                    ModH0807MTAA_Main.gFrmプリント範囲.txt日付To.Text = Strings.Format(obj日付管理.mintEnd月日付, "0000/00/00");
                    obj日付管理 = null;
                }
            }
            frm = null;
        }

        public void gFrmプリント範囲_Rbn1Chg(int intIndex)
        {
            switch (intIndex) {
                case 1: //'
                    break;
                case 2: //'
                    break;
                case 3: //'
                    break;
                case 4: //'
                    break;
                case 5: //'
                    break;
            }
        }

        public void gFrmプリント範囲_Rbn2Chg(int intIndex)
        {
            switch (intIndex) {
                case 1: //'
                    break;
                case 2: //'
                    break;
                case 3: //'
                    break;
                case 4: //'
                    break;
                case 5: //'
                    break;
            }
        }

        public void gFrmプリント範囲_Rbn3Chg(int intIndex)
        {
            switch (intIndex) {
                case 1: //'
                    break;
                case 2: //'
                    break;
                case 3: //'
                    break;
                case 4: //'
                    break;
                case 5: //'
                    break;
            }
        }

        public void gFrmプリント範囲_Chk1Chg(int intIndex)
        {
            //放っておく
            switch (intIndex) {
                case 1: //'
                    break;
                case 2: //'
                    break;
                case 3: //'
                    break;
                case 4: //'
                    break;
                case 5: //'
                    break;
            }
        }

        public void gFrmプリント範囲_Chk2Chg(int intIndex)
        {
            switch (intIndex) {
                case 1: //'
                    break;
                case 2: //'
                    break;
                case 3: //'
                    break;
                case 4: //'
                    break;
                case 5: //'
                    break;
            }
        }

        public void gFrmプリント範囲_Got(System.Int32 e)
        {
            if (mintBakGot_e != e) {
                mintBakGot_e = e;
            }
        }

        //'
        //'ＣＳＶ書出処理
        //'
        private void subＣＳＶ書出処理()
        {
            string strFName;
            int intStat;
            int index;

            // Shows message 26 in the footer, then fills gobjCommDB's shared write fields and lets
            // pfcCSV_Write_Main run. Only status 0 from it leads to any writing.
            var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
            if (clsCommDB.FncGET_MSG(26, 26)) {
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
            }
            clsCommDB = null;
            ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);

            //ファイル名設定
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Title = Strings.Replace(Strings.Replace(ModH0807MTAA_Main.gHeaderTitle, "\u3000", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "ＣＳＶ書出し";
            // With CSV_WRITE_Last set to 1, the folder used by the last complete export is
            // offered. Otherwise the configured folder is offered.
            if (ModH0807MTAA_Main.gintIniCSV_WRITE_Last == 1) {
                ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Path = ModH0807MTAA_Main.gstrIniCSV_WRITE_PATHLast;
            }
            else {
                ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Path = ModH0807MTAA_Main.gstrIniCSV_WRITE_PATH;
            }
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Name = Strings.Replace(Strings.Replace(ModH0807MTAA_Main.gHeaderTitle, "\u3000", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "_" + ModH0807MTAA_Main.gstrPGMID + ".csv";
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Filter = "CSVファイル(*.csv)|*.CSV";
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Filter_Chk = ".CSV";
            ModH0807MTAA_Main.gobjCommDB.pfcCSV_Write_Main();

            strFName = ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_File_Name; //出力先パス＋出力ファイル名取得
            intStat = ModH0807MTAA_Main.gobjCommDB.mintCSV_Write_Status; //操作状態（0：正常　1：メッセージ表記処理終了　2：終了）

            if (intStat == 0) {
                //税率取得
                ModH0807MTAA_Main.gintTaxRate1 = 0;
                // The rates valid on the To date are sorted ascending and the first two are kept.
                // Rates 8 and 10 give Rate1 8 and Rate2 10, and a single rate 10 gives Rate1 10
                // and Rate2 0. With multiple tax off, both stay 0 and no rate columns are written.
                ModH0807MTAA_Main.gintTaxRate2 = 0;
                if (ModH0807MTAA_Main.gintMultipleTax == 1) {
                    index = 0;
                    var taxList = ModH0807MTAA_Main.gobjTaxMF.GetTaxInfoList(Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt日付To.Text, "/", "", 1, -1, CompareMethod.Binary)));
                    foreach (clsTAXMF.TaxInfo info in taxList.OrderBy(i => i.RITU)) {
                        if (index == 0) {
                            ModH0807MTAA_Main.gintTaxRate1 = Convert.ToInt32(info.RITU);
                        }
                        else if (index == 1) {
                            ModH0807MTAA_Main.gintTaxRate2 = Convert.ToInt32(info.RITU);
                        }
                        index += 1;
                    }
                }
                // Equal rates collapse to one, so 10 and 10 leave Rate1 10 and Rate2 0. Both the
                // heading and every data row read these two values, so they must be settled here,
                // before either writer runs.
                if (ModH0807MTAA_Main.gintTaxRate1 == ModH0807MTAA_Main.gintTaxRate2) {
                    ModH0807MTAA_Main.gintTaxRate2 = 0;
                }

                //CSVファイルの出力
                if (fncCSV_Write_Head()) {
                    if (fncCSV_Write_Item()) {
                        //終了
                        var clsCommDB1 = ModH0807MTAA_Main.gobjCommDB;
                        if (clsCommDB1.FncGET_MSG(27, 27)) {
                            ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB1.mstrMsg_1;
                        }
                        clsCommDB1 = null;
                        ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);

                        // The chosen folder is remembered only after a complete export. FormClosed
                        // writes it back into XmlCSV_WRITE_PATHLast.
                        ModH0807MTAA_Main.gstrIniCSV_WRITE_PATHLast = ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Path;
                    }
                }
            }
            else if (intStat == 1) {
                // Status 1, status 2 and any other value only put a message in the footer. Nothing
                // is written for them.
                var clsCommDB2 = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB2.FncGET_MSG(21, 21)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB2.mstrMsg_1;
                }
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                clsCommDB2 = null;
            }
            else if (intStat == 2) {
                var clsCommDB3 = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB3.FncGET_MSG(23, 23)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB3.mstrMsg_1;
                }
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                clsCommDB3 = null;
            }
            else {
                var clsCommDB4 = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB4.FncGET_MSG(20, 20)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB4.mstrMsg_1;
                }
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                clsCommDB4 = null;
            }
        }

        /// <summary>
        ///CSVファイルのヘッダ出力</summary>
        private bool fncCSV_Write_Head()
        {
            bool blnRT;

            // The first line is the space-free title followed by the program id in brackets and an
            // explicit CRLF. It is the only write that passes false as the second argument; every
            // later line passes true.
            string strHead = Strings.Replace(Strings.Replace(ModH0807MTAA_Main.gHeaderTitle, "\u3000", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "(" + ModH0807MTAA_Main.gstrPGMID + ")\r\n";
            //項目出力
            if (ModH0807MTAA_Main.gobjCommDB.pfcCSV_Write_Item(ModH0807MTAA_Main.gstrPGMID, false, strHead)) {
                if (fncCSV_Write_Title()) {
                    blnRT = true;
                }
                else {
                    blnRT = false;
                }
            }
            else {
                //書込み失敗
                var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB.FncGET_MSG(20, 20)) {
                    Interaction.MsgBox(clsCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                }
                clsCommDB = null;
                blnRT = false;
            }
            return blnRT;
        }

        /// <summary>
        ///CSVファイルの見出し行出力</summary>
        private bool fncCSV_Write_Title()
        {
            bool blnRT;
            string strData;
            // These thirteen heading fields match the thirteen values each data row writes: 店舗,
            // then 店舗名称, then the supplier heading spanning code and name through the empty field
            // after it. The nine amounts follow in the order ZENZAN, SIIRE, TAX, HARAI, ZAN,
            // HENPIN, GENKIN, MONTH and YEAR.
            strData = "店舗,店舗名称,仕\u3000\u3000入\u3000\u3000先,,";
            strData += "繰越残高,掛仕入,消費税,支払,買掛残高,掛返品仕入,現金仕入,当月仕入合計,当年仕入合計";
            // With rates 8 and 10, the heading gains, after one separating comma, 8%(掛仕入),
            // 8%(掛返品仕入) and 8%(消費税), then the same three for 10%. The order purchases, returns,
            // tax matches the three values each row writes per rate.
            if (ModH0807MTAA_Main.gintMultipleTax == 1) {
                strData += ",";
                if (ModH0807MTAA_Main.gintTaxRate1 > 0) {
                    strData += Strings.Format(ModH0807MTAA_Main.gintTaxRate1, "0") + "%(掛仕入),";
                    strData += Strings.Format(ModH0807MTAA_Main.gintTaxRate1, "0") + "%(掛返品仕入),";
                    strData += Strings.Format(ModH0807MTAA_Main.gintTaxRate1, "0") + "%(消費税),";
                }
                if (ModH0807MTAA_Main.gintTaxRate2 > 0) {
                    strData += Strings.Format(ModH0807MTAA_Main.gintTaxRate2, "0") + "%(掛仕入),";
                    strData += Strings.Format(ModH0807MTAA_Main.gintTaxRate2, "0") + "%(掛返品仕入),";
                    strData += Strings.Format(ModH0807MTAA_Main.gintTaxRate2, "0") + "%(消費税),";
                }
            }

            if (ModH0807MTAA_Main.gobjCommDB.pfcCSV_Write_Item(ModH0807MTAA_Main.gstrPGMID, true, strData)) {
                blnRT = true;
            }
            else {
                //書込み失敗
                var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB.FncGET_MSG(20, 20)) {
                    Interaction.MsgBox(clsCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                }
                clsCommDB = null;
                blnRT = false;
            }

            return blnRT;
        }

        /// <summary>
        ///CSVファイルの明細出力</summary>
        private bool fncCSV_Write_Item()
        {
            bool blnRet;
            int intCnt = 0;
            int tenpo;
            int siire;
            System.Data.DataRow dr;
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;

            // The progress bar is sized to the row count and advanced once per row, before that
            // row is written.
            frm.CntFP.mcntFPintPbar[0] = ModH0807MTAA_Main.gdtbMain.Rows.Count;
            frm.CntFP.mcntFPintPbar[1] = intCnt;
            blnRet = true;
            foreach (System.Data.DataRow ROW in ModH0807MTAA_Main.gdtbMain.Rows) {
                intCnt = intCnt + 1;
                frm.CntFP.mcntFPintPbar[1] = intCnt;
                frm.CntFP.cntsubFP_Disp(6);
                // Combined rows carry TENPO 99999, so their code field is left empty and the name
                // field reads 店舗合計. Other rows get the store code and the name from gFnc店舗名称取得.
                string strData = "";

                //店舗CD
                if (Conversions.ToInteger(ROW["TENPO"]) == 99999) {
                    strData += ",";
                    strData += "店舗合計,";
                }
                else {
                    strData += ROW["TENPO"].ToString() + ",";
                    strData += ModH0807MTAA_Main.gFnc店舗名称取得(Conversions.ToInteger(ROW["TENPO"])) + ",";
                }

                // Base amounts are written with ToString, exactly as stored in gdtbMain. The
                // per-rate amounts below are formatted with "0", so they have no decimals.
                strData += ROW["SIIRECD"].ToString() + ",";
                strData += ROW["SIIRENM"].ToString() + ",";
                strData += ROW["ZENZAN"].ToString() + ",";
                strData += ROW["SIIRE"].ToString() + ",";
                strData += ROW["TAX"].ToString() + ",";
                strData += ROW["HARAI"].ToString() + ",";
                strData += ROW["ZAN"].ToString() + ",";
                strData += ROW["HENPIN"].ToString() + ",";
                strData += ROW["GENKIN"].ToString() + ",";
                strData += ROW["MONTH"].ToString() + ",";
                strData += ROW["YEAR"].ToString() + ",";

                // Each row gets a group of three fields (purchases, returns, tax) for each rate the
                // heading has, padded with zeros for a missing row, so every line matches the
                // heading's field count.
                if (ModH0807MTAA_Main.gintMultipleTax == 1) {
                    // tenpo and siire are the same key values Sub税率別データ_Set used to build
                    // gdtbTaxDataTable. A combined row (99999) therefore finds the combined
                    // per-rate totals for its supplier.
                    tenpo = Conversions.ToInteger(ROW["TENPO"]);
                    siire = Conversions.ToInteger(ROW["SIIRECD"]);
                    if (ModH0807MTAA_Main.gintTaxRate1 > 0) {
                        dr = ModH0807MTAA_Main.gdtbTaxDataTable.Rows.Find(new object[] { tenpo, siire, ModH0807MTAA_Main.gintTaxRate1 });
                        if (dr != null) {
                            strData += Strings.Format(Conversions.ToDecimal(dr["SIIRE"]), "0") + ",";
                            strData += Strings.Format(Conversions.ToDecimal(dr["HENPIN"]), "0") + ",";
                            strData += Strings.Format(Conversions.ToDecimal(dr["TAX"]), "0") + ",";
                        }
                        else {
                            strData += "0,0,0,";
                        }
                    }
                    if (ModH0807MTAA_Main.gintTaxRate2 > 0) {
                        dr = ModH0807MTAA_Main.gdtbTaxDataTable.Rows.Find(new object[] { tenpo, siire, ModH0807MTAA_Main.gintTaxRate2 });
                        if (dr != null) {
                            strData += Strings.Format(Conversions.ToDecimal(dr["SIIRE"]), "0") + ",";
                            strData += Strings.Format(Conversions.ToDecimal(dr["HENPIN"]), "0") + ",";
                            strData += Strings.Format(Conversions.ToDecimal(dr["TAX"]), "0") + ",";
                        }
                        else {
                            strData += "0,0,0,";
                        }
                    }
                }

                //一行のデータをCSVファイルに出力
                if (!ModH0807MTAA_Main.gobjCommDB.pfcCSV_Write_Item(ModH0807MTAA_Main.gstrPGMID, true, strData)) {
                    //書込み失敗
                    var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                    if (clsCommDB.FncGET_MSG(20, 20)) {
                        Interaction.MsgBox(clsCommDB.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                    }
                    clsCommDB = null;
                    // Stops at the first failed write and returns false. Lines already written are
                    // not undone here.
                    return false;
                }
            }

            return blnRet;
        }

        #region "メイン処理"


        private void subMainDataTable_Set()
        {
            // Clear removes rows only, and the columns below are added fresh, so this runs once
            // per table. The two-column primary key lets Rows.Find take a {store, supplier} pair.
            // It also makes a second Rows.Add of the same pair throw ConstraintException.
            ModH0807MTAA_Main.gdtbMain.Clear();
            {
                var withBlock = ModH0807MTAA_Main.gdtbMain.Columns;
                withBlock.Add("TENPO", typeof(System.Int32)).DefaultValue = 0;
                withBlock.Add("SIIRECD", typeof(System.Int32)).DefaultValue = 0;
            }

            ModH0807MTAA_Main.gdtbMain.PrimaryKey = new DataColumn[] { ModH0807MTAA_Main.gdtbMain.Columns["TENPO"], ModH0807MTAA_Main.gdtbMain.Columns["SIIRECD"] };

            {
                var withBlock = ModH0807MTAA_Main.gdtbMain.Columns;
                // Every amount defaults to 0, so a new row can be summed into with
                // Conversions.ToDecimal, which would throw on DBNull.
                withBlock.Add("SIIRENM", typeof(string)).DefaultValue = "";
                withBlock.Add("ZENZAN", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("SIIRE", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("TAX", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("HARAI", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("ZAN", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("HENPIN", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("GENKIN", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("MONTH", typeof(decimal)).DefaultValue = 0;
                withBlock.Add("YEAR", typeof(decimal)).DefaultValue = 0;
            }
        }

        private DataTable CreateTaxDataTable()
        {
            // A fresh table is built per query and keyed by store, supplier and rate, so each
            // combination has exactly one row. Amounts default to 0 for the same reason as in
            // gdtbMain.
            var dt = new DataTable();
            var tenpo = dt.Columns.Add("TENPO", typeof(int));
            var siirecd = dt.Columns.Add("SIIRECD", typeof(int));
            var taxrate = dt.Columns.Add("TAXRATE", typeof(int));
            dt.PrimaryKey = new DataColumn[] { tenpo, siirecd, taxrate };
            var siire = dt.Columns.Add("SIIRE", typeof(decimal));
            siire.DefaultValue = 0;
            var henpin = dt.Columns.Add("HENPIN", typeof(decimal));
            henpin.DefaultValue = 0;
            var tax = dt.Columns.Add("TAX", typeof(decimal));
            tax.DefaultValue = 0;
            var genkin = dt.Columns.Add("GENKIN", typeof(decimal));
            genkin.DefaultValue = 0;
            return dt;
        }

        // 仕入前残データを基本テーブルに追加する
        private void Sub前残データ_Set(System.Data.DataRow dROW)
        {
            System.Int32 intTenpo;

            // The same key array is reused for both lookups. Rows.Find reads the values during the
            // call, so overwriting them afterwards for the combined row does not affect the first
            // lookup.
            object[] intCDs = new object[2];

            intTenpo = Conversions.ToInteger(dROW["GTENPO"]);

            // With both store check boxes on, one source row is added twice: to its own store's
            // row and to the combined row under store 99999. For example, store 3 and supplier 120
            // update keys {3,120} and {99999,120}.
            if (ModH0807MTAA_Main.gblnTenpo_Item) {
                intCDs[0] = intTenpo;
                intCDs[1] = Conversions.ToInteger(dROW["GSIIRE"]);

                System.Data.DataRow rowFind;
                rowFind = ModH0807MTAA_Main.gdtbMain.Rows.Find(intCDs);
                if (rowFind == null) {
                    subMain_Insert_前残(dROW, intTenpo);
                }
                else {
                    // The update adds TOT1_KURI to ZENZAN and sets ZAN equal to the new ZENZAN.
                    // The slip-total stage that runs next recomputes ZAN from all columns.
                    subMain_Update_前残(rowFind, dROW);
                }
            }
            if (ModH0807MTAA_Main.gblnTenpo_All) {
                intCDs[0] = 99999;
                intCDs[1] = Conversions.ToInteger(dROW["GSIIRE"]);

                System.Data.DataRow rowFind;
                rowFind = ModH0807MTAA_Main.gdtbMain.Rows.Find(intCDs);
                if (rowFind == null) {
                    subMain_Insert_前残(dROW, 99999);
                }
                else {
                    subMain_Update_前残(rowFind, dROW);
                }
            }
        }

        //Mainデータ作成用追加
        private void subMain_Insert_前残(DataRow Row, System.Int32 intTenpo)
        {
            // The supplier name comes first from gSiire_Item, which sub対象仕入先条件取得 filled. A master
            // lookup is used only when the supplier is not there. gintNameGet 0 picks the name,
            // and any other value picks the kana.
            var rowNew = ModH0807MTAA_Main.gdtbMain.NewRow();

            rowNew["TENPO"] = intTenpo;
            rowNew["SIIRECD"] = Conversions.ToInteger(Row["GSIIRE"]);
            bool blnSiireExist = false;
            // 仕入先名情報を取得
            string strSiiretekiyo = string.Empty;
            var intSiire = Conversions.ToInteger(Row["GSIIRE"]);
            foreach (var item in ModH0807MTAA_Main.gSiire_Item) {
                if (intSiire == item.intSiire) {
                    if (ModH0807MTAA_Main.gintNameGet == 0) {
                        strSiiretekiyo = item.strNM;
                    }
                    else {
                        strSiiretekiyo = item.strKANA;
                    }

                    blnSiireExist = true;
                    break;
                }
            }
            rowNew["SIIRENM"] = strSiiretekiyo;
            if (!blnSiireExist) {
                var clsSIIRE = ModH0807MTAA_Main.gobjSiire;
                clsSIIRE.sub_Clear_All();
                clsSIIRE.mudtSIIRE[0].mintKAISYA = ModH0807MTAA_Main.gintIni会社;
                clsSIIRE.mudtSIIRE[0].mintCD = Conversions.ToInteger(Row["GSIIRE"]);
                if (clsSIIRE.fnc仕入先_get()) {
                    if (ModH0807MTAA_Main.gintNameGet == 0) {
                        rowNew["SIIRENM"] = clsSIIRE.mudtSIIRE[0].mstrNM;
                    }
                    else {
                        rowNew["SIIRENM"] = clsSIIRE.mudtSIIRE[0].mstrKANA;
                    }
                }
                else {
                    rowNew["SIIRENM"] = "";
                }

                clsSIIRE = null;
            }

            // Amounts are filled in before Rows.Add, so the row enters the table complete and with
            // its key already set.
            subMain_Update_前残(rowNew, Row);

            ModH0807MTAA_Main.gdtbMain.Rows.Add(rowNew);
        }

        //Mainデータ作成用追加
        private void subMain_Update_前残(DataRow rowFind, DataRow ROW)
        {
            // 繰越残高
            rowFind["ZENZAN"] = Conversions.ToDecimal(rowFind["ZENZAN"]) + Conversions.ToDecimal(ROW["TOT1_KURI"]);
            // 残高
            rowFind["ZAN"] = Conversions.ToDecimal(rowFind["ZENZAN"]);
        }

        // 仕入伝票合計データを基本テーブルに追加する
        private void Sub伝票合計データ_Set(DataRow dROW)
        {
            // Uses the same own-store and combined-row routing as Sub前残データ_Set, for the slip
            // totals. A row the balance stage already created is found and added to.
            System.Int32 intTenpo;

            object[] intCDs = new object[2];

            intTenpo = Conversions.ToInteger(dROW["GTENPO"]);

            if (ModH0807MTAA_Main.gblnTenpo_Item) {
                intCDs[0] = intTenpo;
                intCDs[1] = Conversions.ToInteger(dROW["GSIIRE"]);

                System.Data.DataRow rowFind;
                rowFind = ModH0807MTAA_Main.gdtbMain.Rows.Find(intCDs);
                if (rowFind == null) {
                    subMain_Insert_伝票合計(dROW, intTenpo);
                }
                else {
                    subMain_Update_伝票合計(rowFind, dROW);
                }
            }
            if (ModH0807MTAA_Main.gblnTenpo_All) {
                intCDs[0] = 99999;
                intCDs[1] = Conversions.ToInteger(dROW["GSIIRE"]);

                System.Data.DataRow rowFind;
                rowFind = ModH0807MTAA_Main.gdtbMain.Rows.Find(intCDs);
                if (rowFind == null) {
                    subMain_Insert_伝票合計(dROW, 99999);
                }
                else {
                    subMain_Update_伝票合計(rowFind, dROW);
                }
            }
        }

        //Mainデータ作成用追加
        private void subMain_Insert_伝票合計(DataRow Row, System.Int32 intTenpo)
        {
            // Unlike the balance stage, the name here always comes from fncSIIRE_Check on the
            // supplier object, not from the gSiire_Item cache. A failed check leaves the name
            // empty.
            var rowNew = ModH0807MTAA_Main.gdtbMain.NewRow();

            rowNew["TENPO"] = intTenpo;
            rowNew["SIIRECD"] = Conversions.ToInteger(Row["GSIIRE"]);
            // 仕入先名情報を取得
            clsSIIRE.mclsSIIRE clsSIIRE = ModH0807MTAA_Main.gobjSiire;
            clsSIIRE.mintKAISYA = ModH0807MTAA_Main.gintIni会社;
            clsSIIRE.mintCD = Conversions.ToInteger(Row["GSIIRE"]);
            if (clsSIIRE.fncSIIRE_Check()) {
                rowNew["SIIRENM"] = ModH0807MTAA_Main.gintNameGet == 0 ? clsSIIRE.mstrSIIRE_Name : clsSIIRE.mstrSIIRE_Kana;
            }
            else {
                rowNew["SIIRENM"] = "";
            }

            clsSIIRE = null;
            // The update adds both credit purchases and credit returns into SIIRE, and also keeps
            // the returns on their own in HENPIN. ZAN is recomputed from the running totals as
            // ZENZAN + SIIRE + TAX - HARAI, so ZENZAN 1000, SIIRE 500, TAX 50 and HARAI 300 give
            // ZAN 1250. MONTH adds credit and cash purchases and returns.
            subMain_Update_伝票合計(rowNew, Row);

            ModH0807MTAA_Main.gdtbMain.Rows.Add(rowNew);
        }

        //Mainデータ作成用追加
        private void subMain_Update_伝票合計(DataRow rowFind, DataRow ROW)
        {
            // 仕入
            rowFind["SIIRE"] = Conversions.ToDecimal(rowFind["SIIRE"]) + Conversions.ToDecimal(ROW["KA_MEISAI_SIIRE"]) + Conversions.ToDecimal(ROW["KA_MEISAI_HENPIN"]);
            // 消費税
            rowFind["TAX"] = Conversions.ToDecimal(rowFind["TAX"]) + Conversions.ToDecimal(ROW["KA_MEISAI_TAX"]);
            // 支払
            rowFind["HARAI"] = Conversions.ToDecimal(rowFind["HARAI"]) + Conversions.ToDecimal(ROW["KA_MEISAI_HARAI"]);
            // 残高(繰越残高+仕入+消費税-支払)
            rowFind["ZAN"] = Conversions.ToDecimal(rowFind["ZENZAN"]) + Conversions.ToDecimal(rowFind["SIIRE"]) + Conversions.ToDecimal(rowFind["TAX"]) - Conversions.ToDecimal(rowFind["HARAI"]);
            // 返品
            rowFind["HENPIN"] = Conversions.ToDecimal(rowFind["HENPIN"]) + Conversions.ToDecimal(ROW["KA_MEISAI_HENPIN"]);
            // 現金仕入
            rowFind["GENKIN"] = Conversions.ToDecimal(rowFind["GENKIN"]) + Conversions.ToDecimal(ROW["KA_MEISAI_GSIIRE"]) + Conversions.ToDecimal(ROW["KA_MEISAI_GHENPIN"]);
            // 当月仕入
            rowFind["MONTH"] = Conversions.ToDecimal(rowFind["MONTH"]) + Conversions.ToDecimal(ROW["KA_MEISAI_SIIRE"]) + Conversions.ToDecimal(ROW["KA_MEISAI_HENPIN"]) + Conversions.ToDecimal(ROW["KA_MEISAI_GSIIRE"]) + Conversions.ToDecimal(ROW["KA_MEISAI_GHENPIN"]);
        }

        /// <summary>
        /// Adds one detail row into the per-rate table under the given keys. A stored rate of 0 is
        /// looked up from the tax number, with 0 treated as 1, for the row's date GDATE. If that
        /// lookup returns null, the amounts go under rate 0, which the CSV never reads because it
        /// only looks up rates above 0.
        /// </summary>
        private void Sub税率別データ_Set(int tenpo, int siire, int taxKubn, DataRow dROW)
        {
            System.Int32 intDate;
            intDate = Conversions.ToInteger(dROW["GDATE"]);
            System.Data.DataRow rowFind;
            int taxNo = Conversions.ToInteger(dROW["KA_MEISAI_SITZM_TAXNO_D"]);
            int taxRate = Conversions.ToInteger(dROW["KA_MEISAI_SITZM_TAXRATE_D"]);
            if (taxRate == 0) {
                if (taxNo == 0) {
                    taxNo = 1;
                }

                var taxInfo = ModH0807MTAA_Main.gobjTaxMF.GetTaxInfo(taxNo, intDate);
                if (taxInfo != null) {
                    taxRate = Convert.ToInt32(taxInfo.RITU);
                }
            }

            // Finds or creates the row for this key. A newly created row starts with zero amounts
            // from the column defaults.
            rowFind = ModH0807MTAA_Main.gdtbTaxDataTable.Rows.Find(new object[] { tenpo, siire, taxRate });
            if (rowFind == null) {
                rowFind = ModH0807MTAA_Main.gdtbTaxDataTable.NewRow();
                rowFind["TENPO"] = tenpo;
                rowFind["SIIRECD"] = siire;
                rowFind["TAXRATE"] = taxRate;
                ModH0807MTAA_Main.gdtbTaxDataTable.Rows.Add(rowFind);
            }

            rowFind["SIIRE"] = Conversions.ToDecimal(rowFind["SIIRE"]) + Conversions.ToDecimal(dROW["KA_MEISAI_SITZM_SIIRE"]);
            rowFind["HENPIN"] = Conversions.ToDecimal(rowFind["HENPIN"]) + Conversions.ToDecimal(dROW["KA_MEISAI_SITZM_HENPIN"]);
            rowFind["GENKIN"] = Conversions.ToDecimal(rowFind["GENKIN"]) + Conversions.ToDecimal(dROW["KA_MEISAI_SITZM_GSIIRE"]) + Conversions.ToDecimal(dROW["KA_MEISAI_SITZM_GHENPIN"]);
            // Tax is accumulated only for suppliers whose tax code is 1. Purchases, returns and
            // cash amounts are accumulated for every supplier.
            if (taxKubn == 1) {
                rowFind["TAX"] = Conversions.ToDecimal(rowFind["TAX"]) + Conversions.ToDecimal(dROW["KA_MEISAI_SITZM_TAX"]);
            }
        }

        // 仕入伝票年データを基本テーブルに追加する
        private void Sub伝票年データ_Set(DataRow dROW)
        {
            // Uses the same routing as the other stages to add the year-to-date purchase total. A
            // supplier with year activity but no earlier row gets a new row here.
            System.Int32 intTenpo;
            object[] intCDs = new object[2];
            intTenpo = Conversions.ToInteger(dROW["GTENPO"]);
            if (ModH0807MTAA_Main.gblnTenpo_Item) {
                intCDs[0] = intTenpo;
                intCDs[1] = Conversions.ToInteger(dROW["GSIIRE"]);

                System.Data.DataRow rowFind;
                rowFind = ModH0807MTAA_Main.gdtbMain.Rows.Find(intCDs);
                if (rowFind == null) {
                    subMain_Insert_伝票年(dROW, intTenpo);
                }
                else {
                    subMain_Update_伝票年(rowFind, dROW);
                }
            }
            if (ModH0807MTAA_Main.gblnTenpo_All) {
                intCDs[0] = 99999;
                intCDs[1] = Conversions.ToInteger(dROW["GSIIRE"]);

                System.Data.DataRow rowFind;
                rowFind = ModH0807MTAA_Main.gdtbMain.Rows.Find(intCDs);
                if (rowFind == null) {
                    subMain_Insert_伝票年(dROW, 99999);
                }
                else {
                    subMain_Update_伝票年(rowFind, dROW);
                }
            }
        }

        //Mainデータ作成用追加
        private void subMain_Insert_伝票年(DataRow Row, System.Int32 intTenpo)
        {
            System.Data.DataRow rowNew;

            rowNew = ModH0807MTAA_Main.gdtbMain.NewRow();
            rowNew["TENPO"] = intTenpo;
            rowNew["SIIRECD"] = Conversions.ToInteger(Row["GSIIRE"]);
            clsSIIRE.mclsSIIRE clsSIIRE = ModH0807MTAA_Main.gobjSiire;
            clsSIIRE.mintKAISYA = ModH0807MTAA_Main.gintIni会社;
            clsSIIRE.mintCD = Conversions.ToInteger(Row["GSIIRE"]);
            if (clsSIIRE.fncSIIRE_Check()) {
                rowNew["SIIRENM"] = ModH0807MTAA_Main.gintNameGet == 0 ? clsSIIRE.mstrSIIRE_Name : clsSIIRE.mstrSIIRE_Kana;
            }
            else {
                rowNew["SIIRENM"] = "";
            }

            clsSIIRE = null;

            // YEAR adds credit purchases, credit returns, cash purchases and cash returns, the
            // same four parts MONTH uses.
            subMain_Update_伝票年(rowNew, Row);

            ModH0807MTAA_Main.gdtbMain.Rows.Add(rowNew);
        }

        //Mainデータ作成用追加
        private void subMain_Update_伝票年(DataRow rowFind, DataRow ROW)
        {
            // 当年仕入
            rowFind["YEAR"] = Conversions.ToDecimal(rowFind["YEAR"]) + Conversions.ToDecimal(ROW["KA_MEISAI_SIIRE"]) + Conversions.ToDecimal(ROW["KA_MEISAI_HENPIN"]) + Conversions.ToDecimal(ROW["KA_MEISAI_GSIIRE"]) + Conversions.ToDecimal(ROW["KA_MEISAI_GHENPIN"]);
        }
        #endregion
        #region "実行処理"

        private void sub問合せ実行処理()
        {
            // Each output option is read from the range form only when its group is switched on by
            // its definition flag. Otherwise the order-by-code and rows-with-activity-only options
            // default to true, and the hide option defaults to false.
            string strSort;
            mintStepCo = 1;
            ModH0807MTAA_Main.gblnOrderByCD = true;
            if (ModH0807MTAA_Main.gudtラジオボックス項目Data[C_ラジオ1].mintFlag == 1) {
                ModH0807MTAA_Main.gblnOrderByCD = ModH0807MTAA_Main.gFrmプリント範囲.rbn1_1.Checked;
            }

            ModH0807MTAA_Main.gblnZanariOnly = true;
            if (ModH0807MTAA_Main.gudtラジオボックス項目Data[C_ラジオ2].mintFlag == 1) {
                ModH0807MTAA_Main.gblnZanariOnly = ModH0807MTAA_Main.gFrmプリント範囲.rbn2_1.Checked;
            }

            ModH0807MTAA_Main.gblnInvisibleItem = false;
            if (ModH0807MTAA_Main.gudtチェックボックス項目Data[C_チェック2].mintFlag == 1) {
                ModH0807MTAA_Main.gblnInvisibleItem = ModH0807MTAA_Main.gFrmプリント範囲.chk2_1.Checked;
            }
            
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;
            
            var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
            if (clsCommDB.FncGET_MSG(37, 37)) {
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
            }
            ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
            clsCommDB = null;

            // Progress is shown as seven steps, and each stage that succeeds advances it by one.
            frm.CntFP.mcntFPintPbar[0] = 7;
            frm.CntFP.mcntFPintPbar[1] = 1;
            frm.CntFP.cntsubFP_Disp(6);
            frm.CntFP.Refresh();

            // gdtbMain is emptied and a new per-rate table is created before any stage runs, so no
            // totals carry over from an earlier run.
            ModH0807MTAA_Main.gdtbMain.Clear();
            ModH0807MTAA_Main.gdtbTaxDataTable = CreateTaxDataTable();
            ModH0807MTAA_Main.gFrm買掛売掛明細.gintIni会社 = ModH0807MTAA_Main.gintIni会社;
            // The stages run in a fixed order, each only if the previous one succeeded. First this
            // store and terminal's work rows are deleted and new ones inserted. Then come balance,
            // slip totals, per-rate data and year totals. A failure in the first two shows the
            // error message. A later failure or cancel empties gdtbMain, so the zero-row path
            // below reports no data.
            if (ModH0807MTAA_Main.gFrm買掛売掛明細.FncKAURkan_Delete(ModH0807MTAA_Main.gintIni店舗, ModH0807MTAA_Main.gintIni端末)) {
                frm.CntFP.mcntFPintPbar[1] = 2;
                frm.CntFP.cntsubFP_Disp(6);
                frm.CntFP.Refresh();
                if (FncKAURKAN_Set()) {
                    frm.CntFP.mcntFPintPbar[1] = 3;
                    frm.CntFP.cntsubFP_Disp(6);
                    frm.CntFP.Refresh();
                    // The balance stage must come before the slip totals, because the slip-total
                    // update computes ZAN from the ZENZAN this stage fills.
                    if (Fnc前残高取得()) {
                        frm.CntFP.mcntFPintPbar[1] = 4;
                        frm.CntFP.cntsubFP_Disp(6);
                        frm.CntFP.Refresh();
                        if (fnc伝票合計取得()) {
                            frm.CntFP.mcntFPintPbar[1] = 5;
                            frm.CntFP.cntsubFP_Disp(6);
                            frm.CntFP.Refresh();
                            if (fnc買掛税率別取得()) {
                                frm.CntFP.mcntFPintPbar[1] = 6;
                                frm.CntFP.cntsubFP_Disp(6);
                                frm.CntFP.Refresh();
                                if (Fnc伝票年取得()) {
                                }
                                else {
                                    ModH0807MTAA_Main.gdtbMain.Clear();
                                }
                            }
                            else {
                                ModH0807MTAA_Main.gdtbMain.Clear();
                            }
                        }
                        else {
                            ModH0807MTAA_Main.gdtbMain.Clear();
                        }
                    }
                    else {
                        ModH0807MTAA_Main.gdtbMain.Clear();
                    }
                }
                else {
                    subErr_Syori();
                }
            }
            else {
                subErr_Syori();
            }

            // Removes rows where balance, purchases, returns, tax, cash and payments are all zero.
            // MONTH and YEAR are not tested, so a row whose only amount is the year total is
            // removed too. Walking backwards keeps the indexes of rows not yet visited valid after
            // a removal.
            if (ModH0807MTAA_Main.gblnZanariOnly) {
                for (int i = ModH0807MTAA_Main.gdtbMain.Rows.Count - 1; i >= 0; i--) {
                    var rdr = ModH0807MTAA_Main.gdtbMain.Rows[i];
                    if (Conversions.ToDecimal(rdr["SIIRE"]) == 0M && Conversions.ToDecimal(rdr["HENPIN"]) == 0M && Conversions.ToDecimal(rdr["TAX"]) == 0M && Conversions.ToDecimal(rdr["GENKIN"]) == 0M && Conversions.ToDecimal(rdr["HARAI"]) == 0M && Conversions.ToDecimal(rdr["ZENZAN"]) == 0M) {
                        ModH0807MTAA_Main.gdtbMain.Rows.Remove(rdr);
                    }
                }
            }

            //'コード順または名称順
            if (ModH0807MTAA_Main.gblnOrderByCD) {
                // Store comes first in either order, so the combined rows under store 99999 follow
                // every lower store code.
                strSort = "TENPO , SIIRECD  ";
            }
            else {
                strSort = "TENPO , SIIRENM  ";
            }

            // Sorts by copying through the default view into a Clone, which keeps the columns and
            // the primary key. The sorted copy then replaces gdtbMain, and the old table is
            // emptied, so code still holding the old object sees no rows.
            var dvTemp = ModH0807MTAA_Main.gdtbMain.DefaultView;
            var dtTemp = ModH0807MTAA_Main.gdtbMain.Clone();
            dvTemp.Sort = strSort;
            foreach (System.Data.DataRowView dr in dvTemp) {
                dtTemp.ImportRow(dr.Row);
            }

            ModH0807MTAA_Main.gdtbMain.Clear();
            ModH0807MTAA_Main.gdtbMain = dtTemp;

            frm.CntFP.mcntFPintPbar[0] = 0;
            frm.CntFP.mcntFPintPbar[1] = 0;
            frm.CntFP.cntsubFP_Disp(6);
            frm.CntFP.mcntFPstrMsg = "";
            frm.CntFP.cntsubFP_Disp(5);

            //'０件の場合
            mdecRec_Cnt = ModH0807MTAA_Main.gdtbMain.Rows.Count;
            // mdecRec_Cnt is now the final row count, replacing the supplier count set by
            // Fnc実行条件チェック. The caller tests it to decide whether to produce output.
            if ((mdecRec_Cnt == 0M)) {
                var clsCommDB1 = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB1.FncGET_MSG(15, 15)) {
                    Interaction.MsgBox(clsCommDB1.mstrMsg_1, MsgBoxStyle.OkOnly, null);
                }

                clsCommDB1 = null;

                if (frm.txt店舗From.Enabled) {
                    frm.txt店舗From.Focus();
                }
                else {
                    frm.txt日付From.Focus();
                }

                frm.CntFP.mcntFPintPbar[1] = 0;
                frm.CntFP.cntsubFP_Disp(6);
            }

            if (ModH0807MTAA_Main.gFrmプリント範囲.txt店舗From.Enabled) {
                ModH0807MTAA_Main.gFrmプリント範囲.txt店舗From.Focus();
                ModH0807MTAA_Main.gFrmプリント範囲.txt店舗From.SelectAll();
            }
            else {
                ModH0807MTAA_Main.gFrmプリント範囲.txt年月From.Focus();
                ModH0807MTAA_Main.gFrmプリント範囲.txt年月From.SelectAll();
            }
        }

        //'
        //'補助元帳テーブル　登録処理
        //'

        private bool FncKAURKAN_Set()
        {
            // All range inserts run in one transaction committed only when every supplier
            // succeeds; on failure it is rolled back.
            bool blnRT = true;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;
            frm.gobjCommDB = ModH0807MTAA_Main.gobjCommDB;
            frm.mtrnOracle = ModH0807MTAA_Main.mcnnMate.BeginTransaction();
            frm.gintIni会社 = ModH0807MTAA_Main.gintIni会社;
            // Each supplier gets its own date range from gSiire_Item, and the first failing insert
            // stops the loop. With gSiire_Max 0, nothing is inserted and the empty transaction is
            // committed.
            for (int intJ = 0; intJ <= ModH0807MTAA_Main.gSiire_Max - 1; intJ++) {
                if (frm.FncKAURKAN_KaInsert(ModH0807MTAA_Main.gintIni店舗, ModH0807MTAA_Main.gintIni端末, ModH0807MTAA_Main.gSiire_Item[intJ].intSiire, ModH0807MTAA_Main.gintTenpo_S, ModH0807MTAA_Main.gintTenpo_E, ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateS, ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateE) == false) {
                    blnRT = false;
                    break;
                }
            }

            if (blnRT) {
                frm.mtrnOracle.Commit();
            }
            else {
                frm.mtrnOracle.Rollback();
            }
            frm = null;
            return blnRT;
        }

        /// <summary>
        /// Asks the date manager for the range of one year-month under the company's 期首 and 締日 and
        /// stores the start and end as dates. The "0000/00/00" format turns 20240521 into
        /// 2024/05/21 before Conversions.ToDate parses it.
        /// </summary>
        private void subDate_get(System.Int32 intSouYyyyMm)
        {
            cls共通.mCls日付管理 obj = ModH0807MTAA_Main.gobj日付管理;
            obj.mint期首 = ModH0807MTAA_Main.gint期首;
            obj.mint締日 = ModH0807MTAA_Main.gint締日;
            obj.mintStart年月度 = intSouYyyyMm;
            obj.mintEnd年月度 = intSouYyyyMm;
            obj.Fnc年月範囲取得();
            ModH0807MTAA_Main.gdtmS_Date = Conversions.ToDate(Strings.Format(obj.mintStart月日付, "0000/00/00"));
            ModH0807MTAA_Main.gdtmE_Date = Conversions.ToDate(Strings.Format(obj.mintEnd月日付, "0000/00/00"));
            obj = null;
        }

        private void subMain_Table_Date_set()
        {
            // Lets the store helper fill gdtbMain by reference for the store range typed in the
            // range form. Both boxes must hold numeric text.
            var clsTenpo = ModH0807MTAA_Main.gobjTenpo;
            clsTenpo.mintKAISYA = ModH0807MTAA_Main.gintIni会社;
            clsTenpo.Fnc店舗をDataTableへ(ref ModH0807MTAA_Main.gdtbMain, Conversions.ToInteger(ModH0807MTAA_Main.gFrmプリント範囲.txt店舗From.Text), Conversions.ToInteger(ModH0807MTAA_Main.gFrmプリント範囲.txt店舗To.Text));
        }
        #endregion

        //'
        //'前残用補助元帳テーブルデータ出力
        //'　１）データの検索
        //'　２）データの操作
        //'　    
        //'　　　　gdtbMain に更新

        private bool Fnc前残高取得()
        {
            // Every query stage follows the same pattern on the shared detail form: subPara_new,
            // set the query fields, ShowDialog, then read gudtOutTable_1 unless gblnCancel is set.
            // This stage runs with gblnFrmDisp false, groups by store and year-month, and requests
            // the carried-over balance and purchase balance columns.
            bool blnRT = true;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;

            frm.subPara_new();

            //問合せ範囲(指定）
            frm.gintDataTableNo = 1;
            frm.gintBaraType = 0;
            frm.gblnFrmDisp = false;

            //　ヒント句
            frm.gParaヒント[7].strHinto = " /* +INDEX(sitzt_idx_1) */ ";

            // The common store filter only touches gPara基本[2] and hint slot 4. The stage-specific
            // hint in slot 7 and the fields set after this call therefore stay as this method sets
            // them.
            sub買掛売掛明細_共通項目作成();

            frm.gPara基本[2].intGroup = 0; //基本SQLに加えないデータ項目
            frm.gPara基本[3].intGroup = 1; //基本SQLに加えないデータ項目

            //データ取得項目
            frm.gPara取得[C_RBN1_1].blnGetFlag = true; //1:店舗
            frm.gPara取得[C_RBN1_1].intTotal41 = 1; //1:店舗（GROUP化）
            frm.gPara取得[C_RBN1_2].blnGetFlag = true; //2:年月
            frm.gPara取得[C_RBN1_2].intTotal41 = 1; //2:年月（GROUP化）
            frm.gPara取得[C_RBN2_1].blnGetFlag = true; //9:得意先

            //明細データ出力項目
            frm.gPara明細[1].blnGetFlag = true; //繰越残高
            frm.gPara明細[3].blnGetFlag = true; //仕入残高

            // ***** プログラム呼び出し
            frm.ShowDialog();

            if (frm.gblnCancel == false) {
                sub前残取得処理_1();
            }
            else {
                blnRT = false;
            }

            frm = null;
            return blnRT;
        }

        //'
        //'前残用明細データ取得処理
        //'

        private void sub前残取得処理_1()
        {
            // Feeds each output row to Sub前残データ_Set in table order. An empty result table adds
            // nothing.
            int intDataRows;
            int intI;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;
      
            intDataRows = ModH0807MTAA_Main.gFrm買掛売掛明細.gudtOutTable_1.Rows.Count;

            if ((intDataRows != 0)) {
                for (intI = 0; intI <= (intDataRows - 1); intI++) {
                    System.Data.DataRow ROW;
                    ROW = frm.gudtOutTable_1.Rows[intI];
                    Sub前残データ_Set(ROW);
                }
            }
            frm = null;
        }


        //'
        //'伝票合計用補助元帳テーブルデータ出力
        //'　１）データの検索
        //'　２）データの操作
        //'　    
        //'　　　　gdtbMain に更新

        private bool fnc伝票合計取得()
        {
            // Unlike the balance stage, this one runs with gblnFrmDisp true. It asks for the
            // partner key (gPara取得 entry 33) plus detail columns 2, 3, 4, 6, 13 and 14.
            bool blnRT = true;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;

            frm.subPara_new();

            //問合せ範囲(指定）
            frm.gintDataTableNo = 1;
            frm.gintBaraType = 0;
            frm.gblnFrmDisp = true;

            //　ヒント句
            frm.gParaヒント[7].strHinto = " /* +INDEX(sitzt_idx_1) */ ";

            sub買掛売掛明細_共通項目作成();


            frm.gPara基本[2].intGroup = 0; //基本SQLに加えないデータ項目
            frm.gPara基本[3].intGroup = 1; //基本SQLに加えないデータ項目


            //データ取得項目
            frm.gPara取得[C_RBN1_3].blnGetFlag = true; //3:取引先(仕入先得意先)    

            //明細データ出力項目
            frm.gPara明細[2].blnGetFlag = true; //入出区分
            frm.gPara明細[3].blnGetFlag = true; //仕入残高
            frm.gPara明細[4].blnGetFlag = true; //消費税
            frm.gPara明細[6].blnGetFlag = true; //返品
            frm.gPara明細[13].blnGetFlag = true;
            frm.gPara明細[14].blnGetFlag = true;

            // ***** プログラム呼び出し
            frm.ShowDialog();

            if (frm.gblnCancel == false) {
                // Sets the count to 1 only for now; sub問合せ実行処理 replaces it with the row count at
                // the end.
                mdecRec_Cnt = 1;
                sub伝票合計取得処理_1();
            }
            else {
                blnRT = false;
            }

            frm = null;
            return blnRT;
        }

        //'
        //'伝票合計用明細データ取得処理
        //'

        private void sub伝票合計取得処理_1()
        {
            int intDataRows;
            int intI;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;
            intDataRows = frm.gudtOutTable_1.Rows.Count;

            if ((intDataRows != 0)) {
                for (intI = 0; intI <= (intDataRows - 1); intI++) {
                    System.Data.DataRow ROW;
                    ROW = frm.gudtOutTable_1.Rows[intI];
                    Sub伝票合計データ_Set(ROW);
                }
            }
        }

        /// <summary>
        /// Runs only when multiple tax rates are in use. Otherwise it returns true without a query,
        /// and the per-rate table stays empty.
        /// </summary>
        private bool fnc買掛税率別取得()
        {
            bool blnRT = true;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;
            if (ModH0807MTAA_Main.gintMultipleTax == 1) {
                frm.subPara_new();

                //問合せ範囲(指定）
                frm.gintDataTableNo = 1;
                frm.gintBaraType = 0;
                frm.gblnFrmDisp = true;

                //　ヒント句
                frm.gParaヒント[7].strHinto = "  ";

                sub買掛売掛明細_共通項目作成();

                frm.gPara基本[2].intGroup = 0; //基本SQLに加えないデータ項目
                frm.gPara基本[3].intGroup = 1; //基本SQLに加えないデータ項目
                // Seven base items get group numbers 0 to 6 here, compared with two in the other
                // stages, and hint slot 7 holds only spaces.
                frm.gPara基本[1].intGroup = 2; //基本SQLに加えないデータ項目
                frm.gPara基本[7].intGroup = 3; //基本SQLに加えないデータ項目
                frm.gPara基本[5].intGroup = 4; //基本SQLに加えないデータ項目
                frm.gPara基本[6].intGroup = 5; //基本SQLに加えないデータ項目
                frm.gPara基本[10].intGroup = 6; //基本SQLに加えないデータ項目


                //データ取得項目
                frm.gPara取得[C_RBN1_6].blnGetFlag = true; //6:消費税率

                //明細データ出力項目
                frm.gPara明細[2].blnGetFlag = true; //入出区分
                frm.gPara明細[3].blnGetFlag = true; //仕入残高
                frm.gPara明細[4].blnGetFlag = true; //消費税
                frm.gPara明細[13].blnGetFlag = true; //売上対象
                frm.gPara明細[14].blnGetFlag = true; //消費
                frm.gPara明細[C_RBN2_1].blnGetFlag = true; //売上残
                frm.gPara明細[C_RBN2_2].blnGetFlag = true; //売上対象残

                // ***** プログラム呼び出し
                frm.ShowDialog();

                if (frm.gblnCancel == false) {
                    mdecRec_Cnt = 1;
                    System.Data.DataRow rowFind;
                    // Each output row is added under up to four keys, depending on the two store
                    // check boxes. Store 3, supplier 120 and rate 10 with both boxes on touch
                    // {3,120,10}, {3,9999999,10}, {99999,120,10} and {99999,9999999,10}. A
                    // supplier missing from gSiire_Item gets tax code 0.
                    foreach (DataRow ROW in frm.gudtOutTable_1.Rows) {
                        int tenpo = Conversions.ToInteger(ROW["GTENPO"]);
                        int siire = Conversions.ToInteger(ROW["GSIIRE"]);
                        int taxKubn = 0;
                        foreach (var item in ModH0807MTAA_Main.gSiire_Item) {
                            if (siire == item.intSiire) {
                                taxKubn = item.intTaxKubn;
                                break;
                            }
                        }

                        if (ModH0807MTAA_Main.gblnTenpo_Item) {
                            Sub税率別データ_Set(tenpo, siire, taxKubn, ROW);
                            Sub税率別データ_Set(tenpo, 9999999, taxKubn, ROW);
                        }

                        if (ModH0807MTAA_Main.gblnTenpo_All) {
                            Sub税率別データ_Set(99999, siire, taxKubn, ROW);
                            Sub税率別データ_Set(99999, 9999999, taxKubn, ROW);
                        }
                    }

                    // Second pass over combined-store rows of real suppliers whose tax code is 0.
                    // Purchases plus returns are passed to subTAXIN, and the difference between
                    // mdecTAXInData and that amount is added to the rate row's TAX and to the
                    // combined all-supplier row for the rate. If 1100 comes back for 1000, both
                    // rows gain 100. Only values change in this loop, not rows, so the foreach
                    // over Rows continues undisturbed.
                    foreach (DataRow ROW in ModH0807MTAA_Main.gdtbTaxDataTable.Rows) {
                        int tenpo = Conversions.ToInteger(ROW["TENPO"]);
                        int siire = Conversions.ToInteger(ROW["SIIRECD"]);
                        if (tenpo == 99999 && siire != 9999999) {
                            int taxKubn = 0;
                            var compAdj = 0;
                            foreach (var item in ModH0807MTAA_Main.gSiire_Item) {
                                if (siire == item.intSiire) {
                                    taxKubn = item.intTaxKubn;
                                    compAdj = item.intTaxComp;
                                    break;
                                }
                            }
                            if (taxKubn == 0) {
                                rowFind = ModH0807MTAA_Main.gdtbMain.Rows.Find(new object[] { tenpo, siire });
                                // The TAX test reads the combined row for this supplier in
                                // gdtbMain, which the slip-total stage filled before this stage
                                // ran.
                                if (rowFind != null && decimal.Compare(Conversions.ToDecimal(rowFind["TAX"]), decimal.Zero) != 0) {
                                    decimal data = Conversions.ToDecimal(ROW["SIIRE"]) + Conversions.ToDecimal(ROW["HENPIN"]);
                                    int taxRate = Conversions.ToInteger(ROW["TAXRATE"]);
                                    if (decimal.Compare(data, 0M) != 0 && taxRate != 0) {
                                        cls共通.mclsTAX clsTAX = ModH0807MTAA_Main.gobjTax;
                                        clsTAX.mdecTAXOutData = data;
                                        clsTAX.mintInType = compAdj;
                                        clsTAX.mintInKeta = 0;
                                        clsTAX.mintTAX = taxRate;
                                        clsTAX.subTAXIN();
                                        decimal taxAdjustment = clsTAX.mdecTAXInData - data;
                                        ROW["TAX"] = Conversions.ToDecimal(ROW["TAX"]) + taxAdjustment;

                                        if (ModH0807MTAA_Main.gblnTenpo_All) {
                                            rowFind = ModH0807MTAA_Main.gdtbTaxDataTable.Rows.Find(new object[] { 99999, 9999999, taxRate });
                                            if (rowFind != null) {
                                                rowFind["TAX"] = Conversions.ToDecimal(rowFind["TAX"]) + taxAdjustment;
                                            }
                                        }

                                        clsTAX = null;
                                    }
                                }
                            }

                        }
                    }
                }
                else {
                    blnRT = false;
                }
                frm = null;
            }
            return blnRT;
        }

        //'
        //'伝票年用補助元帳テーブルデータ出力
        //'　１）データの検索
        //'　２）データの操作
        //'　    
        //'　　　　gdtbMain に更新
        //'
        private bool Fnc伝票年取得()
        {
            // In the year stage, gblnKAUTKAN_Date_OFF is set and base item 1 gets its own date
            // range, from the start the date manager returns for the To date up to the To date
            // itself. A To date of 2024/05/20 gives lngTo 20240520, and lngFrom is whatever
            // mintStart年日付 holds after the two date calls.
            bool blnRT = true;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;

            frm.subPara_new();

            //問合せ範囲(指定）
            frm.gintDataTableNo = 1;
            frm.gintBaraType = 0;
            frm.gblnFrmDisp = true;
            frm.gblnKAUTKAN_Date_OFF = true;
            sub買掛売掛明細_共通項目作成();

            // Set after the common routine, which touches only gPara基本[2], so this range on item 1
            // stays in place.
            frm.gPara基本[1].blnWhereFlag = true;
            cls共通.mCls日付管理 obj = ModH0807MTAA_Main.gobj日付管理;
            obj.mint期首 = ModH0807MTAA_Main.gint期首;
            obj.mint締日 = ModH0807MTAA_Main.gint締日;
            obj.mint週開始 = ModH0807MTAA_Main.gintIni週開始曜日;
            obj.mintStartDate = Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt日付To.Text, "/", "", 1, -1, CompareMethod.Binary));
            obj.mintEndDate = Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt日付To.Text, "/", "", 1, -1, CompareMethod.Binary));
            obj.Fnc日付範囲取得();
            obj.Fnc年月範囲取得();
            ModH0807MTAA_Main.gFrm買掛売掛明細.gPara基本[1].lngFrom = obj.mintStart年日付;
            obj = null;
            frm.gPara基本[1].lngTo = Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt日付To.Text, "/", "", 1, -1, CompareMethod.Binary));

            frm.gPara基本[2].intGroup = 0; //基本SQLに加えないデータ項目
            frm.gPara基本[3].intGroup = 1; //基本SQLに加えないデータ項目


            //データ取得項目
            frm.gPara取得[C_RBN1_3].blnGetFlag = true; //3:取引先(仕入先得意先)    

            //明細データ出力項目
            frm.gPara明細[2].blnGetFlag = true; //入出区分
            frm.gPara明細[3].blnGetFlag = true; //仕入残高
            frm.gPara明細[13].blnGetFlag = true; //売上対象
            frm.gPara明細[14].blnGetFlag = true; //消費

            // ***** プログラム呼び出し
            frm.ShowDialog();

            if (frm.gblnCancel == false) {
                mdecRec_Cnt = 1;
                sub伝票年取得処理_1();
            }
            else {
                blnRT = false;
            }
            frm = null;

            return blnRT;
        }

        //'
        //'補助元帳テーブル　明細データ取得処理
        //'

        private void sub伝票年取得処理_1()
        {
            int intDataRows;
            int intI;
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;
            intDataRows = frm.gudtOutTable_1.Rows.Count;

            if ((intDataRows != 0)) {
                for (intI = 0; intI <= (intDataRows - 1); intI++) {
                    System.Data.DataRow ROW;
                    ROW = frm.gudtOutTable_1.Rows[intI];
                    Sub伝票年データ_Set(ROW);
                }
            }
        }

        /// <summary>
        /// Shows the fixed error message and zeroes the record count so the caller produces no
        /// output. It also clears the progress bar and the footer message.
        /// </summary>
        private void subErr_Syori()
        {
            Interaction.MsgBox("エラーが発生しましたので、処理を中止してください。", MsgBoxStyle.OkOnly, null);
            mdecRec_Cnt = 0;
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;

            //ページ別整数バーの初期化
            frm.CntFP.mcntFPintPbar[1] = 0;
            frm.CntFP.cntsubFP_Disp(6);
            frm.CntFP.mcntFPstrMsg = "";
            frm.CntFP.cntsubFP_Disp(5);

            frm = null;
        }

        /// <summary>
        /// The single dispatcher for function keys from the range form, clearing the progress bar
        /// and footer message first in every case. F5, F6, F7 and F8 share one pattern:
        /// Fnc実行条件チェック, then sub問合せ実行処理, then output only when mdecRec_Cnt is above 0.
        /// </summary>
        public void gFrmプリント範囲_Out(System.Int32 e)
        {
            //ステータス説明Clear
            var frm = ModH0807MTAA_Main.gFrmプリント範囲;

            frm.CntFP.mcntFPintPbar[1] = 0;
            frm.CntFP.cntsubFP_Disp(6);
            frm.CntFP.mcntFPstrMsg = "";
            frm.CntFP.cntsubFP_Disp(5);

            switch (e) {
                // Opens the settings form modally and redraws the footer afterwards.
                case C_F設定: //'All Sub 設定
                    var frmSet = new FrmH0807MTAA_設定();
                    frmSet.ShowDialog();
                    frmSet = null;
                    frm.CntFP.cntsubFP_Disp(1);
                    break;
                // The operator code from the range form is copied back first, so FormClosed saves
                // it. Closing the range form also ends its ShowDialog in the Shown handler.
                case C_F終了: //'All Sub 終了
                    ModH0807MTAA_Main.glngIni担当者 = frm.glngIni担当者;
                    frm.Close();
                    Close();
                    break;
                case C_F印刷: //'全Sub  SQLチェック→表示処理
                    if (Fnc実行条件チェック()) {
                        sub問合せ実行処理();
                        if ((mdecRec_Cnt > 0M)) {
                            var FrmRptPrint = new mFrmRptPrint();
                            // gintPrintType is set before the report form opens: 1 for F5, 2 for
                            // F6 and 3 for F7.
                            ModH0807MTAA_Main.gintPrintType = 1;
                            FrmRptPrint.ShowDialog();
                            FrmRptPrint = null;
                        }
                        else {
                            //データが１件もありません。
                            var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                            if (clsCommDB.FncGET_MSG(15, 15)) {
                                frm.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                            }
        
                            clsCommDB = null;
                            frm.CntFP.cntsubFP_Disp(5);
                        }
                    }

                    break;
                case C_F即印刷: //'全Sub  SQLチェック→表示処理
                    if (Fnc実行条件チェック()) {
                        sub問合せ実行処理();

                        if ((mdecRec_Cnt > 0M)) {
                            //帳票処理中
                            var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                            if (clsCommDB.FncGET_MSG(24, 24)) {
                                frm.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                            }
        
                            clsCommDB = null;
                            frm.CntFP.cntsubFP_Disp(5);
                            frm.CntFP.Refresh();

                            //>*** プログラム呼び出し
                            var FrmRptPrint = new mFrmRptPrint();
                            ModH0807MTAA_Main.gintPrintType = 2;
                            FrmRptPrint.ShowDialog();
                            FrmRptPrint = null;

                            //帳票処理終了
                            var clsCommDB1 = ModH0807MTAA_Main.gobjCommDB;
                            if (clsCommDB1.FncGET_MSG(25, 25)) {
                                frm.CntFP.mcntFPstrMsg = clsCommDB1.mstrMsg_1;
                            }
        
                            clsCommDB1 = null;
                            frm.CntFP.cntsubFP_Disp(5);
                            frm.CntFP.Refresh();
                        }
                    }

                    break;
                case C_FＰＤＦ: //'全Sub  SQLチェック→表示処理
                    if (Fnc実行条件チェック()) {
                        sub問合せ実行処理();
                        if ((mdecRec_Cnt > 0M)) {
                            //帳票処理中
                            var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                            if (clsCommDB.FncGET_MSG(28, 28)) {
                                frm.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                            }
        
                            clsCommDB = null;
                            frm.CntFP.cntsubFP_Disp(5);

                            // The report form is opened for PDF only when the file step returns
                            // status 0. Message 29 is shown afterwards either way.
                            int retFlg = subPDFFile_Out();
                            if (retFlg == 0) {
                                var FrmRptPrint = new mFrmRptPrint();
                                ModH0807MTAA_Main.gintPrintType = 3;
                                FrmRptPrint.ShowDialog();
                                FrmRptPrint = null;
                            }

                            //帳票処理終了
                            var clsCommDB1 = ModH0807MTAA_Main.gobjCommDB;
                            if (clsCommDB1.FncGET_MSG(29, 29)) {
                                frm.CntFP.mcntFPstrMsg = clsCommDB1.mstrMsg_1;
                            }
        
                            clsCommDB1 = null;
                            frm.CntFP.cntsubFP_Disp(5);
                        }
                        else {
                            //ＰＤＦ出力が中止されたお知らせ
                            frm.CntFP.mcntFPstrMsg = "";
                            frm.CntFP.cntsubFP_Disp(5);
                        }
                    }

                    break;
                // The CSV is built from gdtbMain and gdtbTaxDataTable, which sub問合せ実行処理 has just
                // filled.
                case C_FＣＳＶ: //'全Sub  SQLチェック→表示処理
                    if (Fnc実行条件チェック()) {
                        sub問合せ実行処理();
                        if ((mdecRec_Cnt > 0M)) {
                            subＣＳＶ書出処理();
                        }
                        else {
                            //CSVが中止されたお知らせ
                            frm.CntFP.mcntFPstrMsg = "";

                            frm.CntFP.cntsubFP_Disp(5);
                        }
                    }
                    break;
            }

            // Cleared at the end, so a cancel flag set during this key does not suppress the next
            // focus-loss check in gFrmプリント範囲_Lost.
            frm.mblnChk_Cancel = false;


            frm = null;
        }

        //キーが使用できるかのチェック処理
        private bool Fnc実行条件チェック()
        {
            // Reads the supplier range and store options from the range form into module globals,
            // then builds gSiire_Item. The supplier and store boxes go through
            // Conversions.ToInteger, so empty or non-numeric text throws instead of returning
            // false.
            System.Boolean functionReturnValue = false;

            int intStartSiire;
            int intENDSiire;

            string strTitle = Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.lbl仕入先.Text, "*", "", 1, -1, CompareMethod.Binary) + "～";

            functionReturnValue = true;

            //仕入先取得
            intStartSiire = Conversions.ToInteger(ModH0807MTAA_Main.gFrmプリント範囲.txt仕入先From.Text);
            intENDSiire = Conversions.ToInteger(ModH0807MTAA_Main.gFrmプリント範囲.txt仕入先To.Text);

            //店舗ブレイク

            ModH0807MTAA_Main.gblnTenpo_Item = ModH0807MTAA_Main.gFrmプリント範囲.chk1_1.Checked;
            ModH0807MTAA_Main.gblnTenpo_All = ModH0807MTAA_Main.gFrmプリント範囲.chk1_2.Checked;
            ModH0807MTAA_Main.gblnItem = ModH0807MTAA_Main.gFrmプリント範囲.chk2_1.Checked;

            //店舗条件指定（From～To）
            {
                var frm = ModH0807MTAA_Main.gFrmプリント範囲;
                
                ModH0807MTAA_Main.gintTenpo_S = Conversions.ToInteger(frm.txt店舗From.Text);
                // When the To box is hidden (layout 3), the end store equals the start store, so
                // the range covers one store.
                if (frm.txt店舗To.Visible) {
                    ModH0807MTAA_Main.gintTenpo_E = Conversions.ToInteger(frm.txt店舗To.Text);
                }
                else {
                    ModH0807MTAA_Main.gintTenpo_E = Conversions.ToInteger(frm.txt店舗From.Text);
                }

                frm.txt年月From.NnsErrValue = true;
            }

            // Every stage routes rows only through gblnTenpo_Item and gblnTenpo_All, so at least
            // one of 個別店舗 and 店舗合計 must be checked. With both off, message 17 is shown and nothing
            // runs.
            if (ModH0807MTAA_Main.gblnTenpo_Item == false & ModH0807MTAA_Main.gblnTenpo_All == false) {
                var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB.FncGET_MSG(17, 17)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                }
                clsCommDB = null;
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                functionReturnValue = false;
            }
            else {
                var clsSiire = ModH0807MTAA_Main.gobjSiire;
                //CLASSの初期化処理
                clsSiire.mintKAISYA = ModH0807MTAA_Main.gintIni会社;
                //対象仕入先を抽出
                if (clsSiire.FncSIIRE範囲_取得(ref ModH0807MTAA_Main.dtbSiire, intStartSiire, intENDSiire) == true) {
                    System.Int32 DataRowsCount;
                    DataRowsCount = ModH0807MTAA_Main.dtbSiire.Rows.Count;

                    // No supplier falls in the range, so the count is zeroed and false is
                    // returned, with no message from this method.
                    if (DataRowsCount == 0) {
                        mdecRec_Cnt = 0;
                        functionReturnValue = false;
                    }
                    else {
                        // 対象仕入先の条件取得
                        sub対象仕入先条件取得(DataRowsCount);
                    }
                }
                else {
                    functionReturnValue = false;
                }
                clsSiire = null;
            }

            return functionReturnValue;
        }

        // 対象仕入先の条件取得

        private void sub対象仕入先条件取得(System.Int32 intMax)
        {
            // Builds gSiire_Item, the list of suppliers the query works on, each with its own
            // dates and tax settings. Closing day 0 keeps every supplier in dtbSiire with the
            // typed From and To dates. Otherwise only suppliers for which Fnc締日のチェック returns a
            // nonzero slot are kept, with dates from sub範囲日付を取得する. Five suppliers with two
            // matching day 20 give gSiire_Max 2.
            int intOptionFlag;
            int intStartDate;
            int intEndDate;
            int intI;
            System.Data.DataRow ROW;
            int intctr;
            int intSime;

            //締日によって条件を変更する。
            intSime = Conversions.ToInteger(ModH0807MTAA_Main.gFrmプリント範囲.txtレポートFrom.Text);
            intStartDate = Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt日付From.Text, "/", "", 1, -1, CompareMethod.Binary));
            intEndDate = Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt日付To.Text, "/", "", 1, -1, CompareMethod.Binary));

            intOptionFlag = -1;
            for (intI = 0; intI <= intMax - 1; intI++) {
                ROW = ModH0807MTAA_Main.dtbSiire.Rows[intI];
                if (intSime == 0) {
                    intOptionFlag = intOptionFlag + 1;
                    // Array.Resize keeps earlier entries. In this branch every row is kept, so
                    // intI + 1 equals intOptionFlag + 1, and the array ends with exactly intMax
                    // entries.
                    Array.Resize(ref ModH0807MTAA_Main.gSiire_Item, intI + 1);
                    ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intSiire = Conversions.ToInteger(ROW["SIIRE"]);
                    ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intSime_DateS = intStartDate;
                    ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intSime_DateE = intEndDate;
                    clsSIIRE.mclsSIIRE obj = ModH0807MTAA_Main.gobjSiire;
                    obj.sub_Clear_All();
                    obj.mudtSIIRE[0].mintKAISYA = ModH0807MTAA_Main.gintIni会社;
                    obj.mudtSIIRE[0].mintCD = Conversions.ToInteger(ROW["SIIRE"]);
                    if (obj.fnc仕入先_get()) {
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxKubn = obj.mudtSIIRE[0].mintTAXKUBN;
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxComp = obj.mudtSIIRE[0].mintTAXCOMP;
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strNM = obj.mudtSIIRE[0].mstrNM;
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strKANA = obj.mudtSIIRE[0].mstrKANA;
                    }
                    else {
                        // If the master lookup fails, the tax fields are still copied from the
                        // buffer cleared by sub_Clear_All, and both names are left empty.
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxKubn = obj.mudtSIIRE[0].mintTAXKUBN;
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxComp = obj.mudtSIIRE[0].mintTAXCOMP;
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strNM = string.Empty;
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strKANA = string.Empty;
                    }
                    obj = null;
                }
                else {
                    clsSIIRE.mclsSIIRE obj = ModH0807MTAA_Main.gobjSiire;
                    obj.sub_Clear_All();
                    obj.mudtSIIRE[0].mintKAISYA = ModH0807MTAA_Main.gintIni会社;
                    obj.mudtSIIRE[0].mintCD = Conversions.ToInteger(ROW["SIIRE"]);
                    intctr = obj.Fnc締日のチェック(intSime);
                    if (intctr != 0) {
                        intOptionFlag = intOptionFlag + 1;
                        // Here the array grows only for kept suppliers, so after at least one
                        // match its length equals gSiire_Max. With no match, it is not resized and
                        // gSiire_Max becomes 0.
                        Array.Resize(ref ModH0807MTAA_Main.gSiire_Item, intOptionFlag + 1);
                        ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intSiire = Conversions.ToInteger(ROW["SIIRE"]);
                        // Called right after Fnc締日のチェック and before the master lookup below reuses
                        // the same object. It reads the closing days from gobjSiire.mintSime_date.
                        sub範囲日付を取得する(intctr, intOptionFlag);
                        obj.mudtSIIRE[0].mintKAISYA = ModH0807MTAA_Main.gintIni会社;
                        obj.mudtSIIRE[0].mintCD = Conversions.ToInteger(ROW["SIIRE"]);
                        if (obj.fnc仕入先_get()) {
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxKubn = obj.mudtSIIRE[0].mintTAXKUBN;
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxComp = obj.mudtSIIRE[0].mintTAXCOMP;
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strNM = obj.mudtSIIRE[0].mstrNM;
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strKANA = obj.mudtSIIRE[0].mstrKANA;
                        }
                        else {
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxKubn = obj.mudtSIIRE[0].mintTAXKUBN;
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].intTaxComp = obj.mudtSIIRE[0].mintTAXCOMP;
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strNM = string.Empty;
                            ModH0807MTAA_Main.gSiire_Item[intOptionFlag].strKANA = string.Empty;
                        }
                    }
                    obj = null;
                }
            }

            ModH0807MTAA_Main.gSiire_Max = intOptionFlag + 1;
            mdecRec_Cnt = ModH0807MTAA_Main.gSiire_Max;

        }
        // 範囲の日付を取得

        private void sub範囲日付を取得する(int intNo, int intJ)
        {
            // Computes one supplier's period for the 年月 From month from its closing-day slots,
            // with intNo as the matching slot. The end is that slot's day in this month, and 99
            // means the last day. For 2024/05, day 20 gives 20240520 and 99 gives 20240531.
            DateTime dtDate;
            int intCnt;
            int intShime;

            //締日
            int intYYYYMM = Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt年月From.Text, "/", "", 1, -1, CompareMethod.Binary)) * 100;

            dtDate = Conversions.ToDate(Strings.Format(Conversions.ToInteger(Strings.Replace(ModH0807MTAA_Main.gFrmプリント範囲.txt年月From.Text, "/", "", 1, -1, CompareMethod.Binary)) * 100 + 1, "0000/00/00"));

            if (ModH0807MTAA_Main.gobjSiire.mintSime_date[intNo] == 99) {
                intShime = DateTime.DaysInMonth(dtDate.Year, dtDate.Month);
                ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateE = intYYYYMM + intShime;
            }
            else {
                ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateE = intYYYYMM + ModH0807MTAA_Main.gobjSiire.mintSime_date[intNo];
            }

            // A later slot starts one day after the previous slot's day in the same month: slots
            // 10 and 20 with intNo 2 give a start of 20240511. If the previous slot is 99, the
            // start is this month's last day.
            if (intNo > 1) {
                intNo = intNo - 1;
                if (ModH0807MTAA_Main.gobjSiire.mintSime_date[intNo] == 99) {
                    intShime = DateTime.DaysInMonth(dtDate.Year, dtDate.Month);
                    ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateS = intYYYYMM + intShime;
                }
                else {
                    ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateS = intYYYYMM + ModH0807MTAA_Main.gobjSiire.mintSime_date[intNo] + 1;
                }
            }
            else {
                // For the first slot the start comes from the last nonzero slot of the previous
                // month, found by searching slots 6 down to 1. A closing day of 99 lands on the
                // first of this month, and any other day lands one day past it. Example: May with
                // previous closing day 20 starts on 20240421.
                for (intCnt = 6; intCnt >= 1; intCnt += -1) {
                    // If every slot from 6 down to 1 is zero, the loop ends without assigning a
                    // start date.
                    if (ModH0807MTAA_Main.gobjSiire.mintSime_date[intCnt] != 0) {
                        intNo = intCnt;
                        dtDate = dtDate.AddMonths(-1);
                        if (ModH0807MTAA_Main.gobjSiire.mintSime_date[intNo] == 99) {
                            intShime = DateTime.DaysInMonth(dtDate.Year, dtDate.Month);
                            ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateS = Conversions.ToInteger(Strings.Format(dtDate.AddDays(intShime), "yyyyMMdd"));
                        }
                        else {
                            ModH0807MTAA_Main.gSiire_Item[intJ].intSime_DateS = Conversions.ToInteger(Strings.Format(dtDate.AddDays(ModH0807MTAA_Main.gobjSiire.mintSime_date[intNo]), "yyyyMMdd"));
                        }

                        break;
                    }
                }
            }
        }

        //買掛売掛明細の共通条件設定
        private void sub買掛売掛明細_共通項目作成()
        {
            // Sets the store filter for every detail query. With processing store 99999, From 0
            // and To 99999 or more mean all stores and no store condition, while any other pair,
            // such as 3 and 5, filters to 3 through 5. A specific processing store always filters
            // to itself. When the store item's flag is not 1, the filter is not touched here.
            var frm = ModH0807MTAA_Main.gFrm買掛売掛明細;

            //ヒント句
            frm.gParaヒント[4].strHinto = " /*+ INDEX(urtzm urtzm_idx_1) */ ";

            //店舗
            if (ModH0807MTAA_Main.gudt項目Data[C_店舗].mintFlag == 1) {
                if (ModH0807MTAA_Main.gintIni処理店舗 == 99999) {
                    // The & operator evaluates both conversions, so both boxes must hold numeric
                    // text even when the first test already fails.
                    if (Conversions.ToLong(ModH0807MTAA_Main.gFrmプリント範囲.txt店舗From.Text) == 0L & Conversions.ToLong(ModH0807MTAA_Main.gFrmプリント範囲.txt店舗To.Text) >= 99999L) {
                        frm.gPara基本[2].blnWhereFlag = false;
                    }
                    else {
                        frm.gPara基本[2].blnWhereFlag = true;
                        frm.gPara基本[2].lngFrom = Conversions.ToLong(ModH0807MTAA_Main.gFrmプリント範囲.txt店舗From.Text);
                        frm.gPara基本[2].lngTo = Conversions.ToLong(ModH0807MTAA_Main.gFrmプリント範囲.txt店舗To.Text);
                    }
                }
                else {
                    frm.gPara基本[2].blnWhereFlag = true;
                    frm.gPara基本[2].lngFrom = ModH0807MTAA_Main.gintIni処理店舗;
                    frm.gPara基本[2].lngTo = ModH0807MTAA_Main.gintIni処理店舗;
                }
            }
            frm = null;
        }

        //'**********************************************************************
        //'処　理　名：ＰＤＦ出力先の選択
        //'関　数　名：subPDFFile_Out
        //'戻　り　値：操作状態
        //'**********************************************************************
        private int subPDFFile_Out()
        {
            // Reuses gobjCommDB's CSV write fields for choosing the PDF file. The folder is always
            // gstrIniPDF_PATH and the name ends in .PDF. The returned status is the one
            // pfcCSV_Write_Main leaves, and the caller opens the report for PDF only on 0.
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Title = Strings.Replace(Strings.Replace(ModH0807MTAA_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "ＰＤＦ書出し";
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Path = ModH0807MTAA_Main.gstrIniPDF_PATH;
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Name = Strings.Replace(Strings.Replace(ModH0807MTAA_Main.gHeaderTitle, "　", "", 1, -1, CompareMethod.Binary), " ", "", 1, -1, CompareMethod.Binary) + "_" + ModH0807MTAA_Main.gstrPGMID + ".PDF";
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Filter = "PDFファイル(*.pdf)|*.PDF";
            ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_Filter_Chk = ".PDF";
            ModH0807MTAA_Main.gobjCommDB.pfcCSV_Write_Main();

            string strFName = ModH0807MTAA_Main.gobjCommDB.mstrCSV_Write_File_Name; //出力先パス＋出力ファイル名取得
            int intStat = ModH0807MTAA_Main.gobjCommDB.mintCSV_Write_Status; //操作状態（0：正常　1：メッセージ表記処理終了　2：終了）

            if (intStat == 0) {
                var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB.FncGET_MSG(29, 29)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                }
                clsCommDB = null;
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
            }
            else if (intStat == 1) {
                var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB.FncGET_MSG(21, 21)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                }
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                clsCommDB = null;
            }
            else if (intStat == 2) {
                var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB.FncGET_MSG(22, 22)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                }
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                clsCommDB = null;
            }
            else {
                var clsCommDB = ModH0807MTAA_Main.gobjCommDB;
                if (clsCommDB.FncGET_MSG(20, 20)) {
                    ModH0807MTAA_Main.gFrmプリント範囲.CntFP.mcntFPstrMsg = clsCommDB.mstrMsg_1;
                }
                ModH0807MTAA_Main.gFrmプリント範囲.CntFP.cntsubFP_Disp(5);
                clsCommDB = null;
            }

            return intStat;

        }

        /// <summary>
        /// XmlSerializer maps each public field to an element of the same name, so renaming a field
        /// changes the file format. Elements the type does not know are skipped on read, and
        /// missing ones leave their field null.
        /// </summary>
        public struct XmlData
        {
            // 画面表示名称
            public string Xml名称;
            public string Xmlタイトル;
            // 業務条件
            public string Xml店舗;
            public string Xml年月;
            public string Xml日付;
            public string Xml大分類;
            public string Xml分類;
            public string Xml部門;
            public string Xml仕入先;
            public string Xmlメーカー;
            public string Xml商品;
            public string Xml得意先;
            public string Xml担当者;
            public string Xmlクラス;
            public string Xml委託;
            public string Xmlレポート;
            public string Xmlレジ;
            // チェックボックス
            public string Xmlチェック1;
            public string Xmlチェック2;
            // ラジオボタン
            public string Xmlラジオ1;
            public string Xmlラジオ2;
            public string Xmlラジオ3;
            // 帳票のヘッダー項目
            public string Xml帳票ヘッダーA;
            public string Xml帳票ヘッダーB;
            public string Xml帳票ヘッダーC;
            public string Xml帳票ヘッダーD;
            // プリンター名
            public string Xmlプリンター;
        }
    }
}
