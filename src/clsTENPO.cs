// SKELETON — to be filled (issue 2).
using System;
using System.Data;
using Oracle.DataAccess.Client;

namespace clsTENPO
{
    public class mclsTENPO
    {
        public OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;
        public int mintKAISYA;

        // 範囲内の店舗を列 TENPO, NM で dtb に加える
        public bool Fnc店舗をDataTableへ(ref DataTable dtb, int intFrom, int intTo) { throw new NotImplementedException(); }
    }
}
