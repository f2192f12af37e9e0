/*
 * Adds one public flag to a standard text box; callers set and read it themselves.
 */
namespace NnsTextBox
{
    // 入力用テキストボックス（エラー表示フラグ付き）
    public class NnsTextBox : System.Windows.Forms.TextBox
    {
        public bool NnsErrValue;
    }
}
