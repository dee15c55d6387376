/*
 * Hands one LuaState to the Register method of each wrap class listed in Bind, one after another
 * in the listed order, so that a single Bind call sets up all of them.
 */
using LuaInterface;

/// <summary>
/// Registers every wrap into the Lua state.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        NotifySystemWrap.Register(L);
        tzAdSdkWrap.Register(L);
        tzAdCallbackWrap.Register(L);
        MonoSingleton_ProjectSettingWrap.Register(L);
        ProjectSettingWrap.Register(L);
        UILoopScrollViewWrap.Register(L);
        FlipPageLoopScrollViewWrap.Register(L);
        ExpandLoopScrollViewWrap.Register(L);
        ExpandTipsLoopScrollViewWrap.Register(L);
        GradientColorWrap.Register(L);
        RadioButtonWrap.Register(L);
        MiscUtilsWrap.Register(L);
        UIUtilsWrap.Register(L);
    }
}
