// SKELETON — to be filled (issue 5).
using System.Windows.Forms;

namespace H0807MTA
{
    public class mFrmRptPrint : Form
    {
    }
}
