// TEMPORARY skeleton: replaced by stubs/UnityEngine/UI/*.cs
namespace UnityEngine { public class Canvas : Behaviour {} public class RectTransform : Transform {} }
namespace UnityEngine.UI { public class Text : UnityEngine.Behaviour {} public class Image : UnityEngine.Behaviour {} public class Button : UnityEngine.Behaviour {} public class Toggle : UnityEngine.Behaviour {} public class InputField : UnityEngine.Behaviour {} public class Mask : UnityEngine.Behaviour {} public class CanvasScaler : UnityEngine.Behaviour {} public class Slider : UnityEngine.Behaviour {} }
namespace UnityEngine.EventSystems { public class EventSystem : UnityEngine.Behaviour {} }
namespace UnityEngine.Events { public delegate void UnityAction(); }
