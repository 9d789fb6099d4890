using System;
using System.IO;

class DirectoryTreeGenerator
{
    static void Main()
    {
        string rootPath = Directory.GetCurrentDirectory(); // 获取当前目录
        string outputFilePath = Path.Combine(rootPath, "tree_structure.txt"); // 设置输出文件路径

        // The output file is created before the walk starts, so it appears in the root listing and
        // must be filtered out; disposing the writer flushes the text before the message below.
        using (StreamWriter writer = new StreamWriter(outputFilePath))
        {
            PrintDirectoryTree(rootPath, "", writer, outputFilePath);
        }
        Console.WriteLine("目录树结构已保存到 " + outputFilePath);
    }

    static void PrintDirectoryTree(string directoryPath, string indent, StreamWriter writer, string outputFilePath)
    {
        // 如果当前路径是输出文件本身或与输出文件同名，则跳过
        if (directoryPath == outputFilePath || Path.GetFileName(directoryPath) == Path.GetFileName(outputFilePath))
        {
            return; // 跳过输出文件本身
        }

        // 将当前目录名称写入文件
        writer.WriteLine(indent + Path.GetFileName(directoryPath));
        // Under this folder its own branch shows as a vertical bar, or as spaces after the last one.
        string childIndent = indent.Replace("├─ ", "│  ").Replace("└─ ", "   ");

        // 获取当前目录中的所有子目录和文件
        // A folder that may not be read lists nothing (IgnoreInaccessible); hidden entries are kept.
        EnumerationOptions options = new EnumerationOptions { AttributesToSkip = 0 };
        string[] directories = Directory.GetDirectories(directoryPath, "*", options);
        string[] files = Directory.GetFiles(directoryPath, "*", options);

        // 先输出文件
        foreach (string file in files)
        {
            // Full-path comparison hides only the output file itself; a same-named file in a
            // subfolder is still listed.
            if (file != outputFilePath) // 不显示输出文件
            {
                writer.WriteLine(childIndent + "├─ " + Path.GetFileName(file)); // 将文件写入结构中
            }
        }

        // 遍历并输出子目录
        for (int i = 0; i < directories.Length; i++)
        {
            // Only the final subfolder gets the closing branch; every file line uses the open
            // branch.
            bool isLast = (i == directories.Length - 1);
            string newIndent = childIndent + (isLast ? "└─ " : "├─ ");

            // 递归调用，继续遍历下一级目录
            PrintDirectoryTree(directories[i], newIndent, writer, outputFilePath);
        }
    }
}
