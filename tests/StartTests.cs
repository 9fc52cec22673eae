/*
 * Runs the host from the intro into Normal Mode and then Animals. Over the whole output it checks
 * for no exception, for push and banner lines, for the menu texts and for a locked Landscapes
 * folder.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void NormalModeShowsTheFoldersThenTheImagesOfAnimals()
    {
        string output = Host.Play("wait 4", "show", "click Normal Mode", "wait 1", "show", "click FolderItem(Clone)#1", "wait 1", "show");

        Assert.DoesNotContain("exception", output);
        Assert.Contains("push registered", output);
        Assert.Contains("ad banner shown", output);
        Assert.Contains("  Normal Mode: text \"Normal Mode\"", output);
        Assert.Contains("  Title: text \"Normal Mode\"", output);
        Assert.Matches("FolderItem\\(Clone\\): texture Landscapes/1\\n    Name: text \"Landscapes\"\\n    Lock\\n", output);
        Assert.Contains("ImageItem(Clone): texture Animals/3", output);
    }
}
