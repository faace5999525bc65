/*
 * Deletes a workshop item folder under baseDir: the files directly inside it first, then the
 * folder itself. A missing folder is left alone.
 */
using System.IO;
using System.Linq;

namespace MelroBex.LocalWorkshop
{
    // ディレクトリまるごと削除
    internal class DeleteLocalWorkshopItemDirectoryUseCase
    {
        internal static void Execute(string baseDir, string name)
        {
            var itemDir = new DirectoryInfo(baseDir + "/" + name);
            if(itemDir.Exists)
            {
                itemDir.GetFiles().ToList().ForEach(f=>f.Delete());
                itemDir.Delete();
            }

        }
    }
}
