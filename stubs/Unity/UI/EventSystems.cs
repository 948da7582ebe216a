// Stand-in for UnityEngine.EventSystems: the pointer/drag handler interfaces, PointerEventData and UIBehaviour.
// There is no raycasting; UnityEngine.StandIn.Commands delivers the pointer events.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }

	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }

	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

	/// <summary>Base of every UGUI component.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		/// <summary>True while the component is enabled and its GameObject is active in the hierarchy.</summary>
		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}

	/// <summary>The scene's event system; the stand-in only keeps the current one.</summary>
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }
	}

	public abstract class AbstractEventData
	{
		protected bool m_Used;

		public virtual bool used { get { return m_Used; } }

		public virtual void Use() { m_Used = true; }

		public virtual void Reset() { m_Used = false; }
	}

	public class BaseEventData : AbstractEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
			this.eventSystem = eventSystem;
		}

		public EventSystem eventSystem { get; private set; }
	}

	/// <summary>One pointer (mouse button or touch): where it is, how it moved and which objects it is on.</summary>
	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
			eligibleForClick = false;
			pointerId = -1;
			position = Vector2.zero;
			delta = Vector2.zero;
			pressPosition = Vector2.zero;
			clickTime = 0f;
			clickCount = 0;
		}

		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject rawPointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public bool eligibleForClick { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public float clickTime { get; set; }
		public int clickCount { get; set; }
		public bool dragging { get; set; }
		public bool useDragThreshold { get; set; }
		public InputButton button { get; set; }

		public bool IsPointerMoving()
		{
			return delta.sqrMagnitude > 0.0f;
		}

		public override string ToString()
		{
			return "<b>Position</b>: " + position + "\n<b>delta</b>: " + delta + "\n<b>pointerPress</b>: " + pointerPress;
		}
	}
}
