/*
 * Stores only a connection and the common helper; no product queries are defined here.
 */
namespace clsSYOHN
{
    // 商品マスタ（このプログラムでは接続を受け取るだけ）
    public class mclsSYOHN
    {
        public Oracle.DataAccess.Client.OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;
    }
}
