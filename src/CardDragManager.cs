/*
 * Makes a UI card follow the pointer while it is held and snap back or be thrown when it is
 * released. Two event assets drive it: the hold event hands a card to AddCard, which stores it as
 * currentCard and turns off its hover reactions, and the release event calls ReleaseCard. While
 * currentCard is set, Update moves the card toward the pointer and then tilts it. The tilt reads
 * the finalPosition that the move step has just written, so the two calls must keep that order.
 * Clearing currentCard on release stops both per-frame steps.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CardDragManager : MonoBehaviour {

	[SerializeField] private CardDragEvent cardDragHoldEvents;
	[SerializeField] private CardDragEvent cardDragReleaseEvent;
	[SerializeField] private Card currentCard;
	[SerializeField] private PlayingArea playingArea;
	[SerializeField] private AbsControls controls;
	[SerializeField] private CardThrower cardThrower;
	[SerializeField] private float smoothTime = 0.2f;
	[SerializeField] private Vector2 finalPosition;
	[SerializeField] private float maxZRotation = 10f;
	[SerializeField] private float zRotationSmoothTime = 0.1f;
	[SerializeField] private float returnTime = 0.05f;
	/// <summary>
	/// Velocity that SmoothDamp carries from frame to frame for the position, shared by whichever
	/// card is being dragged.
	/// </summary>
	private Vector2 refVel;

	[SerializeField] private float zFinalAngle;
	/// <summary>
	/// Angular velocity carried between frames by SmoothDampAngle in CardRotation.
	/// </summary>
	[SerializeField] private float zRefVel;

	[SerializeField] private Ease returnEase;
	

	void OnEnable() {
		cardDragHoldEvents.cardDragEvent += AddCard;
		cardDragReleaseEvent.cardDragEvent += ReleaseCard;
	}

	/// <summary>
	/// Unsubscribing here pairs with subscribing in OnEnable, so re-enabling the object adds the
	/// handlers again.
	/// </summary>
	private void OnDisable() {
		cardDragHoldEvents.cardDragEvent -= AddCard;
		cardDragReleaseEvent.cardDragEvent -= ReleaseCard;
	}

	public void AddCard(Card card) {
		currentCard = card;
		currentCard.SetAllowHoverEnter(false);
		currentCard.SetAllowHoverExit(false);
	}

	public void ReleaseCard(Card card) {
		RectTransform rectTransform = card.GetComponent<RectTransform>();
		// A card dropped over the playing area is thrown, and played when it is the current seat's
		// legal card; the return tween is skipped.
		if (playingArea.IsOverPlayingArea()) {
			playingArea.ThrowCards(currentCard, CardThrowDirection.Up);
			cardThrower.ThrowCards(currentCard, CardThrowDirection.Up, true);
			currentCard = null;
			return;
		}
		// The pivot goes back to bottom-centre for resting, after CardMovement set it to the
		// centre during the drag.
		rectTransform.pivot = new Vector2(0.5f, 0f);
		Vector2 defaultAnchor = Vector2.zero;
		Quaternion rotation = Quaternion.identity;
		// The card returns to anchored zero in its parent over returnTime, and hover is switched
		// back on only once this tween completes, so it cannot react to the pointer mid-flight.
		rectTransform.DOAnchorPos(defaultAnchor, returnTime).SetEase(returnEase).OnComplete(() => {
			Debug.Log("Tween completed.0");
			card.SetAllowHoverEnter(true);
			card.SetAllowHoverExit(true);
		});
		currentCard = null;
		rectTransform.transform.DORotateQuaternion(rotation, returnTime).SetEase(returnEase);

	}

	// Update is called once per frame
	void Update() {
			CardMovement();
			CardRotation();
	}

	public void CardMovement() {
		if (currentCard != null) {
			Vector2 mousePosition = controls.MousePosition();
			RectTransform rectTransform = currentCard.GetComponent<RectTransform>();
			// A centred pivot keeps the card's middle under the pointer.
			rectTransform.pivot = new Vector2(0.5f, 0.5f);

			Vector2 localMousePosition;
			// With a null camera the pointer is converted as for a Screen Space Overlay canvas,
			// into the parent's local space that anchoredPosition also uses.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(
					rectTransform.parent as RectTransform, mousePosition, null, out localMousePosition);

			finalPosition = localMousePosition;
			// SmoothDamp eases rather than snaps, closing the gap in roughly smoothTime (0.2 s by
			// default).
			rectTransform.anchoredPosition = Vector2.SmoothDamp(rectTransform.anchoredPosition, finalPosition, ref refVel, smoothTime);
		}
	}

	public void CardRotation() {
		if (currentCard != null) {
			Vector2 mousePosition = controls.MousePosition();
			RectTransform rectTransform = currentCard.GetComponent<RectTransform>();
			Vector2 cardPosition = rectTransform.anchoredPosition;

			//Turning
			float relativeDistanceFromCard = (finalPosition - cardPosition).x;
			// The horizontal lag in local units is used directly as degrees, capped at
			// maxZRotation. Example: a pointer 30 units right of the card with a max of 10 gives
			// zFinalAngle -10, 4 units left gives +4, and no lag gives 0.
			float absDistance = Mathf.Clamp(Mathf.Abs(relativeDistanceFromCard), 0f, maxZRotation);
			zFinalAngle = -absDistance * Mathf.Sign(relativeDistanceFromCard);
			Vector3 currentEulerAngles = rectTransform.transform.rotation.eulerAngles;

			float currentZ = currentEulerAngles.z;
			// SmoothDampAngle handles the 0 to 360 wrap of eulerAngles.z, so a tilt of -5 read
			// back as 355 still eases the short way.
			currentZ = Mathf.SmoothDampAngle(currentZ, zFinalAngle, ref zRefVel, zRotationSmoothTime);

			currentEulerAngles.z = currentZ;
			rectTransform.transform.rotation = Quaternion.Euler(currentEulerAngles);
		}
	}
}
