// Stand-in for javax.swing.filechooser.FileFilter (Java class library).
namespace javax.swing.filechooser
{
	public abstract class FileFilter : java.lang.Object
	{
		public abstract bool accept(java.io.File f);
		public abstract string getDescription();
	}
}
