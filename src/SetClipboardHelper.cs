using System.Windows.Forms;

namespace PathToUrl {

/// <summary>
/// Puts data on the clipboard under the given format, on StaHelper's STA thread.
/// </summary>
class SetClipboardHelper : StaHelper {

    readonly string _format;
    readonly object _data;

    public SetClipboardHelper(string format, object data) {
        _format = format;
        _data = data;
    }

    protected override void Work() {
        Clipboard.SetData(_format, _data);
    }
}

}
