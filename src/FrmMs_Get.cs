namespace FrmMs_Get
{
    // マスタ検索画面（このプログラムでは接続を受け取るだけ）
    public class mFrmMs_Get : System.Windows.Forms.Form
    {
        public Oracle.DataAccess.Client.OracleConnection mcnnMate;
    }
}
