/*
 * Tracks pointer state on the required Graphic as reactive boolean flags that other components
 * read through GetFlag. Awake caches the graphic and records the initial local transform. It then
 * wires UniRx pointer triggers: enter and exit drive hovering, left-button clicks drive a first or
 * second click flag plus a one-frame clicked pulse, and left-button presses drive a one-frame
 * downed pulse. Disabling the component clears every flag. Because a BoolReactiveProperty only
 * notifies on a change, listeners see transitions rather than every event.
 */
using System.Linq;
using Sirenix.OdinInspector;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Brarevio.Framework
{
    [RequireComponent(typeof(Graphic))]
    public class GraphicViewModel : MonoBehaviour, IShowable
    {
        [HideInInspector] public Graphic graphic;

        [SerializeField] BoolReactiveProperty isOvering = new BoolReactiveProperty();
        [SerializeField] BoolReactiveProperty isClicked = new BoolReactiveProperty();
        [SerializeField] BoolReactiveProperty isDowned = new BoolReactiveProperty();
        [SerializeField] BoolReactiveProperty isFirstClicked = new BoolReactiveProperty();
        [SerializeField] BoolReactiveProperty isSecondClicked = new BoolReactiveProperty();

        public BoolReactiveProperty isShown = new BoolReactiveProperty();
        public BoolReactiveProperty IsShown => isShown;

        /// <summary>
        /// Each enum value returns its own field, so callers share that state. A value with no case
        /// returns a new property that is not kept, so writes to it are lost and it never changes.
        /// </summary>
        public BoolReactiveProperty GetFlag(GraphicViewFlag flag)
        {
            switch (flag)
            {
                case GraphicViewFlag.MouseOvering : return isOvering;
                case GraphicViewFlag.MouseClicked : return isClicked;
                case GraphicViewFlag.MouseDowned : return isDowned;
                case GraphicViewFlag.MouseFirstClicked : return isFirstClicked;
                case GraphicViewFlag.MouseSecondClicked : return isSecondClicked;
                default:
                    Debug.LogWarning("UnExpectedCase");
                    return new BoolReactiveProperty();
            }
        }

        void Awake()
        {
            graphic = GetComponent<Graphic>();
            
            // Recorded once here and exposed through the properties at the end of the class;
            // nothing in this class updates them later.
            InitialScale = transform.localScale;
            InitialPosition = transform.localPosition;
            
            // On disable, every GraphicViewFlag value is set false through GetFlag, so a
            // re-enabled graphic starts without stale hover or click state.
            this.OnDisableAsObservable()
                .Subscribe(_ =>
                {
                    ((GraphicViewFlag[]) System.Enum.GetValues(typeof(GraphicViewFlag)))
                        .ToList()
                        .ForEach(f => 
                            GetFlag(f).Value = false
                            );
                })
                .AddTo(this);
            
            graphic
                .OnPointerEnterAsObservable()
                .Subscribe(_ =>
                {
                    GetFlag(GraphicViewFlag.MouseOvering).Value = true;
                })
                .AddTo(this)
                ;

            graphic
                .OnPointerExitAsObservable()
                .Subscribe(_ =>
                {
                    // Leaving the graphic ends the click sequence, so the next click counts as a
                    // first click again. MouseDowned is not touched here.
                    GetFlag(GraphicViewFlag.MouseOvering).Value = false;
                    GetFlag(GraphicViewFlag.MouseClicked).Value = false;
                    GetFlag(GraphicViewFlag.MouseFirstClicked).Value = false;
                    GetFlag(GraphicViewFlag.MouseSecondClicked).Value = false;
                })
                .AddTo(this)
                ;
            
            // Only clicks during the frame the left button was released pass. Traced: the first
            // click sets MouseFirstClicked. A second click sets MouseSecondClicked. A third click
            // finds that flag already true, so it raises no new notification.
            graphic
                .OnPointerClickAsObservable()
                .Where(_ => Input.GetMouseButtonUp(0))
                .Subscribe(_ =>
                {
                    // A click counts as the second one while the first click's flag stands, that
                    // is until the pointer leaves the graphic.
                    if (GetFlag(GraphicViewFlag.MouseFirstClicked).Value)
                    {
                        GetFlag(GraphicViewFlag.MouseSecondClicked).Value = true;
                    }
                    else
                    {
                        GetFlag(GraphicViewFlag.MouseFirstClicked).Value = true;
                    }
                    GetFlag(GraphicViewFlag.MouseClicked).Value = true;

                    // MouseClicked is a one-frame pulse: it is cleared on the next frame, so a
                    // later click can change it from false to true again and notify.
                    Observable
                        .NextFrame()
                        .First()
                        .Subscribe(__ => { GetFlag(GraphicViewFlag.MouseClicked).Value = false; })
                        ;
                })
                .AddTo(this)
                ;
            
            // Only presses during the frame the left button went down pass.
            graphic
                .OnPointerDownAsObservable()
                .Where(_ => Input.GetMouseButtonDown(0))
                .Subscribe(_ =>
                {
                    GetFlag(GraphicViewFlag.MouseDowned).Value = true;

                    // Like the click pulse, MouseDowned is cleared on the next frame.
                    Observable
                        .NextFrame()
                        .Subscribe(__ => { GetFlag(GraphicViewFlag.MouseDowned).Value = false; })
                        ;
                })
                .AddTo(this)
                ;
        }

        public Vector3 InitialPosition { get; set; }
        public Vector3 InitialScale { get; set; }
    }
}
