/*
 * Declares the calls an upgrade driver makes back to its caller: timed tips, progress events,
 * advancing to the next item, and newest-version queries.
 */
using Common;

namespace Upgrade
{
    public interface IXwjUpgrade
    {
        void ShowTip(string strTitle, string strMsg, int nTimer = 3000, bool bErr = false);

        void OnUpdateXwjProgress(Network.NetEvent e);

        void NextZwj();

        void AskGetNewestVersion(UpdateXwjStatus row);
    }
}
