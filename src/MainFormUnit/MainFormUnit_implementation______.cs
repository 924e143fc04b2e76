using System.Data;

namespace MainFormUnit_implementation______
{
    /// <summary>
    /// What MainForm_Load sets up and button1_Click reads.
    /// </summary>
    public static class MainFormUnit_implementation______
    {
        /// <summary>
        /// The variables, bound to the grid.
        /// </summary>
        public static DataTable Identifiers;

        public static char DecimalSeparator;
    }
}
