/*
 * Speaks a text aloud and stops speech that is in progress.
 */
namespace CydeRo.Core
{
	public interface ITextToSpeechService
	{
		void Speak (string text);
		void Stop ();
	}
}
