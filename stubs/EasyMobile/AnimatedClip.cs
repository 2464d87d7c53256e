// Stand-in for EasyMobile's AnimatedClip (the clip type that the decompiled EasyMobile.IClipPlayer plays): a plain type; nothing in the game reads its members.
namespace EasyMobile
{
    public class AnimatedClip
    {
    }
}
