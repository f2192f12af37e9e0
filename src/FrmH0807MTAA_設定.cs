// SKELETON — to be filled (issue 6).
using System.Windows.Forms;

namespace H0807MTA
{
    public class FrmH0807MTAA_設定 : Form
    {
    }
}
