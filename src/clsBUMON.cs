/*
 * Stores only a connection and the common helper; it defines no queries.
 */
namespace clsBUMON
{
    // 部門マスタ（このプログラムでは接続を受け取るだけ）
    public class mclsBUMON
    {
        public Oracle.DataAccess.Client.OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;
    }
}
