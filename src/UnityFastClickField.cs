/*
 * One clickable field in the scene: it shows a Field's display value on its label, plays particle
 * effects for correct, wrong and hinted clicks, and moves between its own place and the center.
 * The emitters are found by child name in Start, so the effect methods work only after Start has
 * run.
 */
using LorroMex.GameHelper;
using LorroMex.PlatformHelper;
using UnityEngine;
using LorroMex.PlatformHelper.Tweening;

namespace LorroMex {
	public class UnityFastClickField : MonoBehaviour {
		public delegate void ClickedDelegate(Field field);
		public ClickedDelegate Clicked;
		ParticleSystem errorEmitter;
		ParticleSystem clickEmitter;
		TweenPosition tweenPosition;
		TweenMoveAnimation leanTweenPosition;
		
		public UILabel Label;
		Color HintLabelDefaultColor = Color.clear;
		Field field;
		/// <summary>
		/// Position taken by the last MoveToCenter; MoveToSavedPosition returns there, so without
		/// an earlier MoveToCenter the field moves to its local origin.
		/// </summary>
		Vector3 savedLocalPosition = Vector3.zero;
		//--------------------
		public void SetDelegate(ClickedDelegate del) {
			this.Clicked = del;
		}

		public virtual void OnClicked(Field field) {
			if(this.Clicked != null) {
				this.Clicked(field);
			}
		}

		//--------------------
		public Field Field {
			get { return this.field; }
			set { this.field = value; }
		}
		//-------------------
		 void Start () {
			errorEmitter = GetComponentInChildren<ParticleSystem>();
			errorEmitter = FmGameObject.FindInChildren(gameObject, "ErrorEmitter").particleSystem;
			clickEmitter = FmGameObject.FindInChildren(gameObject, "ClickEmitter").particleSystem; 
		}
		public void SetField(Field field) {
			Label.text = field.DisplayValue;
			this.Field = field;
		}
		//--------------------
		internal void AnimateSuccessfulClick() {
			SetClickEmitterStartSize();
			clickEmitter.Stop();
			// Stopping and clearing loop turns a looping hint effect from ShowNextFieldToClick
			// into a single burst.
			clickEmitter.loop = false;
			clickEmitter.Play();
		}

		internal void AnimateWrongClick() {
			errorEmitter.Play();

			new TweenShakeAnimation { MoveOffset = 0.02f, Duration = 0.4f}.Run(gameObject.transform);
		}
		//--------------------
		internal void ShowNextFieldToClick() {
			SetClickEmitterStartSize();
			clickEmitter.loop = true;
			clickEmitter.Play();
		}
		//--------------------
		public void MoveToCenter() {
			savedLocalPosition = transform.localPosition;
			MoveTo(Vector3.zero);
		}

		public void MoveToSavedPosition() {
			MoveTo(savedLocalPosition);
		}

		//--------------------
		private void MoveTo(Vector3 targetPosition) {
			// On iPhone one TweenPosition is made on first use and later restarted from the
			// current position toward the new target; other platforms reuse one move animation
			// with the same one-second duration and ease-out.
			if(Application.platform == RuntimePlatform.IPhonePlayer) {
				bool initMovement = tweenPosition == null;
				if(initMovement) {
					tweenPosition = TweenPosition.Begin(this.gameObject, 1, targetPosition);
				} 
				tweenPosition.method = UITweener.Method.EaseOut;
				tweenPosition.steeperCurves = true;
				if(!initMovement){
					tweenPosition.SetStartToCurrentValue();
					tweenPosition.to = targetPosition;
					tweenPosition.ResetToBeginning();
					tweenPosition.PlayForward();
				}
			} else {
				if(leanTweenPosition == null) {
					leanTweenPosition = new TweenMoveAnimation();
				}
				leanTweenPosition.targetPosition = targetPosition;
				leanTweenPosition.TweenType = LeanTweenType.easeOutQuad;
				leanTweenPosition.objectToAnimate = gameObject.transform;
				leanTweenPosition.Duration = 1;
				leanTweenPosition.Run();
			}
		}
		//--------------------
		void SetClickEmitterStartSize() {
			UIWidget widget = GetComponent<UIWidget>();
			// Particle size follows the widget width but never drops below 0.4: width 300 gives 1,
			// width 90 gives 0.3 and so 0.4.
			clickEmitter.startSize = Mathf.Max(widget.width / 300f, 0.4f);
		}
	}
}
