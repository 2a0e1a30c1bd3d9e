/*
 * Builds a MainForm and drives Parameters over edited copies of parameters.xml in throwaway
 * folders. Parameters is static, so each test ends with Layout.Defaults to reload the shipped
 * values for the tests after it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UFOs;
using UFOs.Logic;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void MainFormReadsParametersListsPluginsAndSwitchesModes()
        {
            Layout.Folder("FirstDiscAI.dll");
            // Raising COOL_DOWN from the shipped 1 to 3 shows that the form read this file when it
            // was built.
            File.WriteAllText("parameters.xml", File.ReadAllText("parameters.xml").Replace("<COOL_DOWN>1</COOL_DOWN>", "<COOL_DOWN>3</COOL_DOWN>"));
            try
            {
                using (MainForm form = new MainForm())
                {
                    Assert.Equal(3f, Parameters.COOL_DOWN);
                    foreach (string list in new[] { "listPlugins1", "listPlugins2" })
                        Assert.Equal(new object[] { "FirstDiscAI.dll" }, ((ListBox)form.Controls.Find(list, false)[0]).Items.Cast<object>());

                    // The form starts in TargetMove; each button rebuilds the world for its mode.
                    Assert.Single(GameManager.targets);
                    ((RadioButton)form.Controls.Find("rbBattle", false)[0]).Checked = true;
                    Assert.Equal(2, GameManager.ufos.Count);
                    Assert.Empty(GameManager.targets);
                    ((RadioButton)form.Controls.Find("rbStandTargetShoot", false)[0]).Checked = true;
                    Assert.Single(GameManager.ufos);
                    Assert.Single(GameManager.targets);
                }
            }
            finally
            {
                Layout.Defaults();
            }
        }

        [Fact]
        public void SaveParametersWritesWhatLoadParametersReadsBack()
        {
            string saved = Layout.Folder();
            // ELASTIC goes from 0.5 to 0.25 so that the saved value differs from the shipped one.
            File.WriteAllText("parameters.xml", File.ReadAllText("parameters.xml").Replace("<ELASTIC>0.5</ELASTIC>", "<ELASTIC>0.25</ELASTIC>"));
            try
            {
                Parameters.LoadParameters();
                // With the file deleted, whatever LoadParameters later finds here must have been
                // written by SaveParameters.
                File.Delete("parameters.xml");
                Parameters.SaveParameters();

                Layout.Defaults();
                Assert.Equal(0.5f, Parameters.ELASTIC);
                // Back in the first folder, both 0.25 and the unchanged ARENA_WIDTH of 600 come
                // from the saved file, while the fresh folder above still gave 0.5.
                Directory.SetCurrentDirectory(saved);
                Parameters.LoadParameters();
                Assert.Equal(0.25f, Parameters.ELASTIC);
                Assert.Equal(600f, Parameters.ARENA_WIDTH);
            }
            finally
            {
                Layout.Defaults();
            }
        }
    }
}
