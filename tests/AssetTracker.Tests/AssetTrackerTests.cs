// Tests of AssetTracker's main form, started as Main starts it, on an install folder and asset
// files that each test makes, and of the converters its views rest on.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ATSilentUpdater;
using Xunit;
using MainForm = global::AssetTracker.AssetTracker;

namespace AssetTracker.Tests
{
    [Collection("Services")]
    public class AssetTrackerTests : FormTest
    {
        // The asset folder read into the tree (All, groups, Unassigned), summary and overview.
        [Fact]
        public void StartLoadsTheAssetFolderIntoTreeSummaryAndOverview()
        {
            File.WriteAllLines(Path.Combine(dir, "groups.lst"), new[] { "[Office]", "pc1" });
            Asset("pc1", "<OS>Windows XP Professional<", "<SYSTEM.Type>Desktop<");
            Asset("pc2", "<OS>Windows 7 Professional<", "<SYSTEM.Type>Laptop<");
            Asset("pc3", "<SYSTEM.Error>The computer pc3 could not be reached.<");

            Start();

            TreeNodeCollection tree = form.treeViewComputers.Nodes;
            Assert.Equal(new[] { "AssetTracker v1.26", "All", "Office", "Unassigned" }, Texts(tree));
            Assert.Equal(new[] { "pc1", "pc2", "pc3" }, Texts(tree["All"].Nodes));
            Assert.Equal(new[] { "pc1" }, Texts(tree["Office"].Nodes));
            Assert.Equal(new[] { "pc2", "pc3" }, Texts(tree["Unassigned"].Nodes));
            Assert.Contains("System", Texts(tree["All"].Nodes["pc1"].Nodes));
            ListView summary = Get<ListView>("listViewSummary");
            Assert.Equal("1", summary.Items["Windows XP Professional"].SubItems[1].Text);
            Assert.Equal("3", Row(summary, "Total computers: ").SubItems[1].Text);
            Assert.Equal("1", Row(summary, "With errors: ").SubItems[1].Text);
            Assert.Equal(new[] { "pc1", "pc2", "pc3" }, Get<ListView>("listViewOverview").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            Assert.True(File.Exists(Path.Combine(dir, "windowsversions.lst")));
            Assert.Contains("AssetTracker 1.26 - Unregistered", form.Text);
        }

        // The converters that the detail view, the overview and the options rest on.
        [Fact]
        public void ProductKeysAreDecodedFromTheirBytes()
        {
            // Bytes 52 to 66 all zero: every base-24 digit is 0, the first letter "B".
            string id = string.Join(",", Enumerable.Repeat("0", 67));
            Assert.Equal("BBBBB-BBBBB-BBBBB-BBBBB-BBBBB", InternalConverters.DecodeMSKey(id));
            byte[] bytes = new byte[67];
            bytes[52] = 1;
            Assert.Equal("BBBBB-BBBBB-BBBBB-BBBBB-BBBBC", InternalConverters.DecodeMSKey(string.Join(",", bytes)));
            Assert.ThrowsAny<Exception>(() => InternalConverters.DecodeMSKey("ABCDE-FGHIJ"));
        }

        [Theory]
        [InlineData("1031", "German (Germany)")]
        [InlineData("abc", "abc")]
        public void LanguageCodesAreNamed(string code, string name)
        {
            Assert.Equal(name, InternalConverters.languageCode2Name(code));
        }

        [Fact]
        public void SavedPasswordIsTheOneTheSilentUpdaterReads()
        {
            string stored = InternalConverters.encryptPass("s3cret=");
            Assert.NotEqual("s3cret=", stored);
            Assert.Equal("s3cret=", ATSilentUpdaterService.decryptPass(stored));
            Assert.Equal("s3cret=", InternalConverters.decryptPass(stored));
        }
    }
}
