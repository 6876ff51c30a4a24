/*
 * Gives the CtlConfig control one static log4net logger, named after its declaring type, which is
 * found through reflection.
 */
using System.Windows.Forms;

using Configuration;
using log4net;
using SourceGrid;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;

namespace Tiger
{
    public partial class CtlConfig : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        
    }
}
