/// <summary>
/// 字符串扩展
/// </summary>
public static class StringExtension
{
    /// <summary>
    /// 路径所在的目录：最后一个 '/' 或 '\' 之前的部分（根目录保留分隔符），没有分隔符时为当前目录 "."
    /// </summary>
    public static string GetDirectoryName(this string path)
    {
        int index = path.LastIndexOfAny(new char[] { '/', '\\' });
        if (index < 0)
        {
            return ".";
        }
        return path.Substring(0, index == 0 ? 1 : index);
    }
}
