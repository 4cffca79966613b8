/*
 * Maps a file name to a local path string.
 */
namespace PririNia
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
    }
}
