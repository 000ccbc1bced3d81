// One test a job, on the example's scene and its status lines; one class, as the engine is static.
using Xunit;

public class Tests {
    /// <summary>
    /// xUnit builds a new Tests instance for each test, so each test gets its own two-screenshot
    /// scene, while Engine's static lists and Time.time carry over between tests.
    /// </summary>
    Scene m_Scene = new Scene(2);

    [Fact]
    public void SpinnerTurnsClockwise() {
        // The first frame has turned it 2.1 degrees.
        Assert.Contains("spinner=-127.1 ", m_Scene.f_Run("wait 1"));
    }

    [Fact]
    public void PromptFadesInAfterLoading() {
        Assert.Contains("loading=True prompt=True/0.00/False", m_Scene.f_Run("wait 5.5"));
        // Six seconds later the loading caption is hidden and the prompt is nearly opaque and
        // accepts taps.
        Assert.Contains("loading=False prompt=True/0.98/True", m_Scene.f_Run("wait 6"));
    }

    [Fact]
    public void TapStopsFadeAndClearsBackdrop() {
        // Each refused tap still runs a frame, so the loop waits until the prompt accepts a tap;
        // it never ends if that never happens.
        while (!m_Scene.f_Run("tap").Contains("prompt=False")) {}
        Assert.Contains("prompt=False/0.01/False back=0.03/False", m_Scene.f_Run("wait 6"));
    }

    [Fact]
    public void PlayOnlineCyclesScreenshots() {
        m_Scene.f_Run("online");
        Assert.Contains("play=False caption=True/Downloading resources... background=True/ScreenShot0", m_Scene.f_Run("play"));
        // EndsWith works because the sprite name is the last field of the status line.
        Assert.EndsWith("/ScreenShot1", m_Scene.f_Run("wait 5.1"));
        Assert.EndsWith("/ScreenShot0", m_Scene.f_Run("wait 5.1"));
        // Going offline changes the caption within that command's single frame.
        Assert.Contains("caption=True/Network is not available...", m_Scene.f_Run("offline"));
    }

    [Fact]
    public void PlayOfflineDoesNotCycle() {
        m_Scene.f_Run("offline");
        m_Scene.f_Run("play");
        Assert.EndsWith("caption=True/Network is not available... background=True/", m_Scene.f_Run("wait 6"));
    }

    [Fact]
    public void CancelStopsSearch() {
        m_Scene.f_Run("online");
        m_Scene.f_Run("play");
        Assert.EndsWith("play=True caption=False/Downloading resources... background=False/ScreenShot0", m_Scene.f_Run("cancel"));
        m_Scene.f_Run("offline");
        Assert.EndsWith("caption=False/Downloading resources... background=False/ScreenShot0", m_Scene.f_Run("wait 6"));
    }

    [Fact]
    public void MenuStartSendsHits() {
        var hits = GoogleAnalytics.instance.hits;
        // Only the last two hits are checked, since the list is static and also holds hits from
        // scenes built in earlier tests; GetRange throws if there are fewer than two.
        Assert.Equal(new[] { "event: Пользователь видит, Главное меню игры", "screen: Главное меню" }, hits.GetRange(hits.Count - 2, 2));
    }
}
