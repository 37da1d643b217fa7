/*
 * Reads and writes whole text files, or returns readers and writers, after making sure the file
 * exists, so reading a missing path gives empty text instead of throwing. Callers must dispose the
 * returned streams.
 */
using System.IO;

//サポートするファイル形式に特定の形式はない。(Jsonは読み込むデータ形式の種類の一つであり、セーブファイルそのものを指すものではない)
public static class BasicFileAccess
{
    public static string LoadJson(string path, bool allowSubdirectories)
    {
        using var stream = OpenRead(path, allowSubdirectories);
        return stream.ReadToEnd();
    }

    public static StreamReader OpenRead(string path, bool allowSubdirectories)
    {
        CreateFileIfNotExist(path, allowSubdirectories);
        return new StreamReader(path);
    }

    public static void SaveJson(string path, string json, bool allowSubdirectories)
    {
        using var stream = OpenWrite(path, allowSubdirectories);
        stream.Write(json);
    }

    public static StreamWriter OpenWrite(string path, bool allowSubdirectories)
    {
        CreateFileIfNotExist(path, allowSubdirectories);
        // This constructor overwrites the file rather than appending, so SaveJson replaces all
        // earlier content.
        return new StreamWriter(path);
    }

    /// <summary>
    /// Unityではリソースの構成が特殊であるため、エディタだと上手くいっても他のプラットフォームだと保存が出来ないことが何件かあります。
    /// </summary>
    private static void CreateFileIfNotExist(string path, bool allowSubdirectories) {
        // Without this flag, a missing parent directory makes File.Create throw.
        if (allowSubdirectories) {
            string directoryName = Path.GetDirectoryName(path);
            // A bare file name such as "save.json" has an empty directory name, so nothing is
            // created.
            if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
        }
        if (!File.Exists(path))
        {
            // Closing the handle frees the file so the reader or writer opened next can open it.
            File.Create(path).Close();
        }
    }
}
