/// <summary>
/// An empty class with no state and a constructor that does nothing.
/// </summary>
public class AAAPreferenceNotes
{
	public AAAPreferenceNotes()
	{
	}
}
