namespace BrariNor.model
{
    /// <summary>Eintrag einer Auswahlliste mit übergeordnetem Eintrag; parent "-1" gilt für jeden.</summary>
    public class CalraRelItemChildObject : CalraRelItemObject
    {
        public string parent { get; set; } = "-1";
    }
}
