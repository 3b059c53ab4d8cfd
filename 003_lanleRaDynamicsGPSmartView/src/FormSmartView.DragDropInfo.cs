/*
 * Nested payload type of FormSmartView that wraps a list of integers in one object; the
 * constructor stores the caller's list reference, so later changes to that list show through
 * Fields.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.SmartView
{
    public partial class FormSmartView : Form
    {
        #region Nested Types

        public class DragDropInfo
        {
            #region Instantiation

            public DragDropInfo(List<int> fields)
            {
                Fields = fields;
            }

            #endregion

            #region Properties

            public List<int> Fields { get; set; }

            #endregion
        }

        #endregion
    }
}
