/*
 * Tests the translation requesters, tip rotation and Arabic text components. Server starts a local
 * translate stub and points web requests at it through an environment variable. Because replies
 * arrive in real time, Wait keeps running frames until a condition holds. Chain and DropDown build
 * the two translators with a fixed phrase and 16 result slots. The Arabic tests compare each
 * component's output with ArabicFixer.Fix run on the same input.
 */
using System;
using System.Diagnostics;
using System.Threading;
using ArabicSupport;
using TranslateStub;
using UnityEngine;
using Xunit;

public class TextTests : SceneTest
{
    // "salam" shaped: meem isolated, lam-alef final ligature, seen initial, in reversed order.
    const string SalamShaped = "\uFEE1\uFEFC\uFEB3";

    static TranslateServer Server()
    {
        TranslateServer server = TranslateServer.Start();
        Environment.SetEnvironmentVariable("UNITY_WWW_HOSTS", server.HostMapping);
        return server;
    }

    /// <summary>Runs frames while the replies come in, until done or the time is up.</summary>
    static void Wait(Func<bool> done, int ms = 10000)
    {
        // Sleeps 5 ms between frames and stops when done() holds or ms milliseconds pass. It does
        // not fail on timeout; the asserts after it catch a miss.
        for (Stopwatch w = Stopwatch.StartNew(); !done() && w.ElapsedMilliseconds < ms; Thread.Sleep(5)) Frame();
    }

    static AutoTranslation Chain(int languages)
    {
        AutoTranslation auto = Add<AutoTranslation>("AutoTranslation");
        auto.isDebug = true;
        // Languages are the codes l0, l1 and so on, while the result array always has 16 slots.
        auto.langCode = new string[languages];
        for (int i = 0; i < languages; i++) auto.langCode[i] = "l" + i;
        auto.textValue = "Start engine";
        auto.trans = Add<Translation>("Translation");
        auto.trans.translation = new string[16];
        SceneBuilder.Wake();
        return auto;
    }

    static AutoTransDrpDown DropDown()
    {
        AutoTransDrpDown auto = Add<AutoTransDrpDown>("AutoTransDrpDown");
        auto.isDebug = true;
        auto.langCode = new[] { "en" };
        auto.textValue = new string[16];
        for (int i = 0; i < 16; i++) auto.textValue[i] = "Language " + i;
        auto.trans = Add<TranslationDrpDown>("TranslationDrpDown");
        auto.trans.translationEng = new string[16];
        SceneBuilder.Wake();
        return auto;
    }

    [Fact]
    public void M18_AutoTranslationStoresOneReplyPerLanguage()
    {
        using (TranslateServer server = Server())
        {
            // There are 17 codes but only 16 slots: all 17 requests go out, index stops at 16, and
            // every slot holds the echoed phrase.
            AutoTranslation auto = Chain(17);
            Wait(() => server.Requests == 17);
            // A 300 ms wait on a never-true condition gives any extra request time to show up
            // before the count is checked.
            Wait(() => false, 300);
            Assert.Equal(16, auto.index);
            Assert.All(auto.trans.translation, t => Assert.Equal("Start engine", t));
            Assert.Equal(17, server.Requests);
            NoErrors();
        }
    }

    [Fact]
    public void AutoTranslation_FailedRequestEndsTheChain()
    {
        using (TranslateServer server = Server())
        {
            // A failing first reply ends the chain: one request, index 0, slot 0 still null.
            server.Fail = true;
            AutoTranslation auto = Chain(17);
            Wait(() => server.Requests == 1);
            Wait(() => false, 300);
            Assert.Equal(0, auto.index);
            Assert.Null(auto.trans.translation[0]);
            Assert.Equal(1, server.Requests);
        }
    }

    [Fact]
    public void M18_AutoTransDrpDownStoresEachReplyAtItsTextsSlot()
    {
        using (TranslateServer server = Server())
        {
            AutoTransDrpDown auto = DropDown();
            // Done once no slot is null; each reply must land at its own text's index.
            Wait(() => Array.IndexOf(auto.trans.translationEng, null) < 0);
            Assert.Equal(auto.textValue, auto.trans.translationEng);
            NoErrors();
        }
    }

    [Fact]
    public void AutoTransDrpDown_FailedRequestLeavesTheSlot()
    {
        using (TranslateServer server = Server())
        {
            server.Fail = true;
            AutoTransDrpDown auto = DropDown();
            // Slot 3 is seeded so the test shows that a failed reply leaves a slot as it was,
            // neither cleared nor overwritten.
            auto.trans.translationEng[3] = "old";
            Wait(() => server.Requests == 16);
            Wait(() => false, 300);
            Assert.Equal("old", auto.trans.translationEng[3]);
            Assert.Null(auto.trans.translationEng[0]);
            NoErrors();
        }
    }

    [Fact]
    public void M19_TipsMPShowsATipEvery4sAndNextAtOnceShapedInArabic()
    {
        // Language 14 makes TipsMP draw from tips14.
        PlayerPrefs.SetInt("Language", 14);
        TipsMP tips = Add<TipsMP>("TipsMP");
        tips.tips14 = new[] { "\u0633\u0644\u0627\u0645", "\u0645\u0631\u062D\u0628\u0627" };
        SceneBuilder.Wake();
        string[] shaped = Array.ConvertAll(tips.tips14, t => ArabicFixer.Fix(t, true, false));
        Func<int> shown = () => Array.IndexOf(shaped, tips.tipsTxt.text);
        UnityEngine.Random.InitState(1); // first tip 0: the last check then sees a timer NextTips left running
        Frame();
        int first = shown();
        Assert.InRange(first, 0, 1);
        // The tip changes between 3.9 s and 4.2 s. NextTips then brings back the other tip within
        // 0.12 s, and it holds for a further 3.9 s.
        Run(3.9f);
        Assert.Equal(first, shown());
        Run(0.3f);
        Assert.Equal(1 - first, shown());
        tips.NextTips();
        Run(0.12f);
        Assert.Equal(first, shown());
        Run(3.9f);
        Assert.Equal(first, shown());
        NoErrors();
    }

    [Fact]
    public void M20_ArabicLabelsShowTheShapedText()
    {
        // The input mixes Arabic letters with the ASCII digits 12.
        string text = "\u0633\u064E\u0644\u0627\u0645 12";
        Fix3dTextCS mesh = Add<Fix3dTextCS>("Fix3dTextCS");
        mesh.text = text;
        mesh.gameObject.AddComponent<TextMesh>();
        FixGUITextCS gui = Add<FixGUITextCS>("FixGUITextCS");
        gui.text = text;
        gui.hinduNumbers = false;
        gui.gameObject.AddComponent<GUIText>();
        SetArabicTextExample example = Add<SetArabicTextExample>("SetArabicTextExample");
        example.text = text;
        example.gameObject.AddComponent<GUIText>();
        SceneBuilder.Wake();
        Frame();
        string label = mesh.GetComponent<TextMesh>().text;
        // Fix3dTextCS matches Fix(text, true, true), whose label holds the escaped digit pair in
        // place of 12. FixGUITextCS, with hinduNumbers off, matches Fix(text, true, false).
        Assert.Equal(ArabicFixer.Fix(text, true, true), label);
        Assert.Contains("\u0661\u0662", label);
        Assert.Equal(ArabicFixer.Fix(text, true, false), gui.GetComponent<GUIText>().text);
        // The example's text ends with a newline followed by Fix(text, false, false), and
        // somewhere contains the shaped constant.
        Assert.EndsWith("\n" + ArabicFixer.Fix(text, false, false), example.GetComponent<GUIText>().text);
        Assert.Contains(SalamShaped, example.GetComponent<GUIText>().text);
        NoErrors();
    }
}
