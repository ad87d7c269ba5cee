/*
 * Plain holder of two header titles and a click command.
 */
using System.Windows.Input;

namespace CydeRo.Core {
    public class HeaderViewItem {

        public string HeaderTitle1;
        public string HeaderTitle2;
        public ICommand HeaderClickCommand;
    }
}
