/*
 * One grouped column, named by its Column string.
 */
namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    public class GroupItem
    {
        public string Column { get; set; }
    }
}
