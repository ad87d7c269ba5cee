/*
 * Whether a list allows selecting one item or many.
 */
namespace CydeRo.Core
{
	public enum SelectionType
	{
		Single,
		Multi
	}
}
