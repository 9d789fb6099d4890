using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class DirectoryTreeGeneratorTests
{
    // Fills a fresh temporary folder (a path ending in / is a folder, any other a file holding its own
    // path; a folder named locked is made unreadable), starts the built program there with dotnet as
    // users do, and returns its message and tree.
    static (string Root, string Message, string[] Tree) Run(params string[] paths)
    {
        string root = Directory.CreateTempSubdirectory().FullName;
        foreach (string path in paths)
        {
            string full = Path.Combine(root, path);
            Directory.CreateDirectory(Path.GetDirectoryName(full));
            if (!path.EndsWith('/')) File.WriteAllText(full, path);
        }
        string locked = Path.Combine(root, "locked");
        if (Directory.Exists(locked)) File.SetUnixFileMode(locked, 0);
        string program = Path.Combine(AppContext.BaseDirectory, "DirectoryTreeGenerator.dll");
        // Root reads every folder, so as root the program starts without that right, as a user's would.
        var start = Environment.IsPrivilegedProcess
            ? new ProcessStartInfo("setpriv", "--bounding-set=-dac_override,-dac_read_search dotnet " + program)
            : new ProcessStartInfo("dotnet", program);
        start.WorkingDirectory = root;
        start.RedirectStandardOutput = true;
        using Process process = Process.Start(start);
        string message = process.StandardOutput.ReadToEnd().Trim();
        process.WaitForExit();
        return (root, message, File.ReadAllLines(Path.Combine(root, "tree_structure.txt")));
    }

    [Fact]
    public void WritesTheFolderTreeAndSaysWhere()
    {
        var (root, message, tree) = Run("a.txt", "b.txt", "locked/secret.txt", "d2/inner.txt");

        Assert.Equal("目录树结构已保存到 " + Path.Combine(root, "tree_structure.txt"), message);
        Assert.Equal(Path.GetFileName(root), tree[0]);
        Assert.Equal(new[] { "├─ a.txt", "├─ b.txt" }, tree[1..3].Order());
        Assert.Contains(string.Join("\n", tree[3..]),
            new[] { "├─ locked\n└─ d2\n   ├─ inner.txt", "├─ d2\n│  ├─ inner.txt\n└─ locked" });
    }

    [Fact]
    public void RewritesAndSkipsOnlyTheOutputAndFoldersOfItsName()
    {
        var (root, _, tree) = Run("tree_structure.txt", "sub/tree_structure.txt/hidden.txt", "other/tree_structure.txt");

        Assert.Equal(Path.GetFileName(root), tree[0]);
        Assert.Contains(string.Join("\n", tree[1..]),
            new[] { "├─ sub\n└─ other\n   ├─ tree_structure.txt", "├─ other\n│  ├─ tree_structure.txt\n└─ sub" });
    }
}
