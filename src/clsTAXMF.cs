// SKELETON — to be filled (issue 2).
using System;
using System.Collections.Generic;
using Oracle.DataAccess.Client;

namespace clsTAXMF
{
    public class TaxInfo
    {
        public int TAXNO;
        public decimal RITU;
    }

    public class mclsTAXMF
    {
        public OracleConnection mcnnMate;
        public cls共通.mclsCommDB mobjcommDB;

        public TaxInfo GetTaxInfo(int intTaxNo, int intDate) { throw new NotImplementedException(); }
        public List<TaxInfo> GetTaxInfoList(int intDate) { throw new NotImplementedException(); }
    }
}
