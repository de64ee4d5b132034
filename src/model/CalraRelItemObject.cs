/*
 * Holds one entry of a choice list as a value and a display name, set through the two-argument
 * constructor or through the properties after the empty one.
 */
namespace BrariNor.model
{
    /// <summary>Eintrag einer Auswahlliste (DisplayMember "name", ValueMember "value").</summary>
    public class CalraRelItemObject
    {
        public CalraRelItemObject()
        {
        }

        public CalraRelItemObject(string value, string name)
        {
            this.value = value;
            this.name = name;
        }

        public string value { get; set; }

        public string name { get; set; }
    }
}
