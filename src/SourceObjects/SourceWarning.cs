/*
 * Holds one warning's text; Tools joins these texts for display.
 */
namespace Garvanex.Migration.SourceObjects
{
	public class SourceWarning
	{
		public string Text { get; set; }
	}
}
