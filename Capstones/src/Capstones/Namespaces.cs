// Namespaces the framework's files name only in using directives; they hold no types here.
namespace Capstones.UnityEngineEx { }
namespace Capstones.UnityEditorEx { }
namespace Capstones.UnityTween { }
namespace Capstones.UnityTween.Transitions2D { }
namespace Capstones.UnityTween.TimeLine { }
namespace Capstones.UnityTween.Particle { }
namespace Capstones.UnityTween.Layout { }
namespace Capstones.UnityTween.Hitbox { }
namespace Capstones.UnityToolbag { }
namespace Capstones.UnityObject { }
namespace Capstones.MessagePack { }
namespace Capstones.LuaLib5 { }
namespace Capstones.UnityBinding { }
namespace Capstones.UnityDelegateBinding { }
namespace Capstones.UnityEngineBinding { }
