/*
 * Static helpers for reading, writing and copying files on disk. The loaders return null or an
 * empty string when a file is missing instead of throwing. SaveBytes and SaveText first create the
 * parent directory, found through StringExtension.GetDirectoryName, and delete any existing file
 * before they write. CopyFolder walks a directory tree recursively.
 */
using System.IO;

public class FileUtils
{

	public static byte[] LoadByteFromFile(string fileName)
	{
		if(!File.Exists(fileName))
		{
			return null;
		}
		return File.ReadAllBytes(fileName);
	}

	public static void CreateOrWriteFile(string fileName, string text)
	{
		// FileMode.Create truncates any existing file, so the file ends up holding only the text
		// plus a line terminator. Unlike SaveText, this method does not create the parent
		// directory.
		FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
		StreamWriter sw = new StreamWriter(fs);
        fs.SetLength(0);
		sw.WriteLine(text);

		// Closing the writer flushes it and also closes the FileStream underneath.
		sw.Close();
		sw.Dispose();
	}

	public static void SaveBytes(string fileName, byte[] buffer)
	{
		if(!Directory.Exists(StringExtension.GetDirectoryName(fileName)))
		{
			Directory.CreateDirectory(StringExtension.GetDirectoryName(fileName));
		}
		if(File.Exists(fileName))
		{
			File.Delete(fileName);
		}

		FileStream stream = new FileStream(fileName, FileMode.Create);
		try
		{
			BinaryWriter bw = new BinaryWriter(stream);
			try
			{
				bw.Write(buffer);
				bw.Flush();
				bw.Close();
			}
			finally
			{
				if(bw != null)
					bw.Close();
			}
			stream.Close();
		}
		finally
		{
			if(stream != null)
				stream.Close();
		}
	}

	public static void SaveText(string fileName, string text)
	{
		if (!Directory.Exists(StringExtension.GetDirectoryName(fileName)))
		{
			Directory.CreateDirectory(StringExtension.GetDirectoryName(fileName));
		}

		if (File.Exists(fileName))
		{
			File.Delete(fileName);
		}

		FileStream stream = new FileStream(fileName, System.IO.FileMode.Create);

		try
		{
			StreamWriter sw = new StreamWriter(stream);
			try
			{
                sw.Write(text);
				sw.Flush();
				sw.Close();
			}
			finally
			{
				if (sw != null)
					sw.Dispose();
			}
			stream.Close();

		}
		finally
		{
			if (stream != null)
				stream.Dispose();
		}
	}

	public static string LoadFile(string fileName)
	{
		if (!File.Exists(fileName))
		{
			return string.Empty;
		}

		using (StreamReader sr = File.OpenText(fileName))
		{
			return sr.ReadToEnd();
		}
	}

	public static void CopyFolder(string from, string to)
	{
		if (!Directory.Exists(to))
			Directory.CreateDirectory(to);
		foreach (string subFrom in Directory.GetDirectories(from))
			CopyFolder(subFrom, to + Path.GetFileName(subFrom) + "/");
		foreach (string file in Directory.GetFiles(from))
			File.Copy(file, to + Path.GetFileName(file), true);
	}

	public static void CopyFile(string from, string to, bool overWrite)
	{
		File.Copy(from, to, overWrite);
	}
}
