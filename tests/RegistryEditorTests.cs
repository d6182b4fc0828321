/*
 * Tests RegistryTreeEditor hosted in a shown Form over a project opened through AppSettings, so
 * the editor and the assertions share one ProjectBuilder. Toolbar and menu items are clicked by
 * field name. DialogAnswerer supplies the text each prompt asks for, in order, and counts the
 * message boxes shown. Keys are added under the selected tree node and given values and isolation
 * modes. The results are checked in the project's key list and in the mapping file that Build
 * writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;
using Xunit;

/// <summary>
/// RegistryTreeEditor on a project opened through AppSettings, with its prompts answered.
/// </summary>
public class RegistryEditorTests : IDisposable
{
    private readonly ProjectBuilder project;
    private readonly RegistryTreeEditor editor = new RegistryTreeEditor();
    private readonly Form window = new Form();
    private readonly TreeView tree;

    public RegistryEditorTests()
    {
        // Shown, so that selecting a node raises the tree's events as a click does.
        window.Controls.Add(editor);
        window.Show();
        AppSettings.SetRegistryEnabled(true);
        // OpenProject must succeed before GetCurrentProject is read; the root node is selected
        // last so that it is the parent of the first key added.
        Assert.True(AppSettings.OpenProject(TestSupport.CreateProject()));
        project = AppSettings.GetCurrentProject();
        editor.ShowProject(project);
        tree = TestSupport.Get<TreeView>(editor, "treeView");
        tree.SelectedNode = tree.Nodes[0];
    }

    public void Dispose()
    {
        window.Dispose();
    }

    private void Click(string item)
    {
        TestSupport.Get<ToolStripItem>(editor, item).PerformClick();
    }

    private void AddKey(string name)
    {
        // The answerer gives the name typed into the add-key prompt; the new key's node becomes
        // the selection, which the following steps rely on.
        using (new DialogAnswerer(name))
            Click("addKeyButton");
    }

    private RegistryKeyItem Key(string path)
    {
        // Single fails the test if no key, or more than one, has that complete path.
        return project.GetRegistryKeys().Single(k => k.CompletePath() == path);
    }

    [Fact]
    public void EditedKeysAreSavedToTheMappingFile()
    {
        AddKey("HKEY_CURRENT_USER");
        AddKey("Software");
        Assert.Equal("Software", tree.SelectedNode.Text);
        Assert.Equal("HKEY_CURRENT_USER", tree.SelectedNode.Parent.Text);
        // One name per prompt, used in click order: each click adds one value of its type to the
        // selected Software key.
        using (new DialogAnswerer("Path", "Count", "Blob", "List", "Expand"))
        {
            Click("addStringValueMenuItem");
            Click("addDWordValueMenuItem");
            Click("addBinaryValueMenuItem");
            Click("addMultiStringValueMenuItem");
            Click("addExpandStringValueMenuItem");
        }
        // Sets the selected key's isolation mode to Full.
        Click("fullButton");

        RegistryKeyItem key = Key("HKEY_CURRENT_USER\\Software");
        Assert.Equal(IsolationModesExt.Full, key.GetIsolationMode());
        Assert.Equal(new[] { "REG_SZ", "REG_DWORD", "REG_BINARY", "REG_MULTI_SZ", "REG_EXPAND_SZ" }, key.RegEntries.Select(v => v.Type));
        Assert.True(project.HasChanges());
        Assert.True(project.Build());

        // The mapping file is named after the hive and read as UTF-16. Each key appears as a
        // REGKEY line with its hive and full path. Each value appears as its quoted name, its type
        // and its data: a new string holds New value and a new DWORD holds four zero bytes.
        string mapping = File.ReadAllText(Path.Combine(project.GetFullPath(), "hkey_current_user_Mapping_File.rmp"), Encoding.Unicode);
        Assert.Contains("REGKEY:HKEY_CURRENT_USER:HKEY_CURRENT_USER\\Software\r\n", mapping);
        string[] lines = mapping.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        Assert.Contains("\"Path\"=REG_SZ::New value", lines);
        Assert.Contains("\"Count\"=REG_DWORD:#00#00#00#00", lines);
        // A successful Build clears the changed state.
        Assert.False(project.HasChanges());

        // Removing the hive node asks for confirmation once and takes its child key with it,
        // leaving the root node empty.
        tree.SelectedNode = tree.SelectedNode.Parent;
        using (DialogAnswerer answerer = new DialogAnswerer())
        {
            Click("removeButton");
            Assert.Equal(1, answerer.MessageBoxes);
        }
        Assert.Empty(project.GetRegistryKeys());
        Assert.Empty(tree.Nodes[0].Nodes);
    }

    [Fact]
    public void RemovingAKeyKeepsNeighboursThatShareItsStart()
    {
        AddKey("HKEY_USERS");
        AddKey("Software");
        tree.SelectedNode = tree.SelectedNode.Parent;
        // Soft is added as a sibling of Software under HKEY_USERS; removing the selected Soft must
        // not take Software too, though Software's path begins with the same text.
        AddKey("Soft");
        using (new DialogAnswerer())
            Click("removeButton");
        Assert.Equal(new[] { "HKEY_USERS", "HKEY_USERS\\Software" }, project.GetRegistryKeys().Select(k => k.CompletePath()));
    }

    [Fact]
    public void InheritedIsRefusedForAKeyWithValuesAndForTheProject()
    {
        AddKey("HKEY_USERS");
        using (new DialogAnswerer("Name"))
            Click("addBinaryValueMenuItem");
        RegistryKeyItem key = Key("HKEY_USERS");
        // After the value is added, the key reports WriteCopy.
        Assert.Equal(IsolationModesExt.WriteCopy, key.GetIsolationMode());

        using (DialogAnswerer answerer = new DialogAnswerer())
        {
            // Inherited is refused with a message for a key holding values, and the key stays
            // WriteCopy.
            Click("inheritButton");
            Assert.Equal(1, answerer.MessageBoxes);
            Assert.Equal(IsolationModesExt.WriteCopy, key.GetIsolationMode());

            // On the root node the buttons set the project's own registry isolation mode: Merged
            // is accepted, while Inherited is refused with a second message.
            tree.SelectedNode = tree.Nodes[0];
            Click("mergedButton");
            Click("inheritButton");
            Assert.Equal(2, answerer.MessageBoxes);
        }
        Assert.Equal(IsolationModes.Merged, project.GetDetails().RegistryIsolationMode);
    }

    [Fact]
    public void ValueNamesAreUniqueIgnoringCase()
    {
        AddKey("HKEY_USERS");
        // The second add is answered PATH, then path, then Other; only Other is added, so a name
        // matching an existing one in any case is not accepted.
        using (new DialogAnswerer("Path", "PATH", "path", "Other"))
        {
            Click("addStringValueMenuItem");
            Click("addStringValueMenuItem");
        }
        Assert.Equal(new[] { "Path", "Other" }, Key("HKEY_USERS").RegEntries.Select(v => v.Name));
    }

    [Fact]
    public void HiveComesFromThePathsFirstPart()
    {
        // Only the first path part picks the hive, matched ignoring case; a hive name later in the
        // path gives UNDEFINED.
        Assert.Equal(RegistryHiveType.HKEY_LOCAL_MACHINE, new RegistryKeyItem("hkey_local_machine\\Software", IsolationModesExt.Full).GetHiveType());
        Assert.Equal(RegistryHiveType.HKEY_CLASSES_ROOT, new RegistryKeyItem("HKEY_CLASSES_ROOT", IsolationModesExt.Full).GetHiveType());
        Assert.Equal(RegistryHiveType.UNDEFINED, new RegistryKeyItem("Software\\HKEY_USERS", IsolationModesExt.Full).GetHiveType());
    }
}
