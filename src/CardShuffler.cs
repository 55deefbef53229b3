/*
 * Shuffles a deck and deals it into four players' hands, animating each card from the deck spot
 * into a hand slot. ShuffleCards copies totalCards into currentCards in random order, and
 * DistributeCards must follow it, since dealing takes cards from the front of currentCards. In
 * play mode dealing runs as a coroutine with a pause per card, while in the editor it happens at
 * once. After a play-mode deal the cards left over become the middle pile, the first of them is
 * shown in the deck holder, and shuffleComplete is raised for other code to poll and reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// Per-seat layout that a dealt card takes once it is in its slot: pivot, anchors and a rotation in
/// Euler degrees.
/// </summary>
[System.Serializable]
public class CardDistributionHolder {
	public Vector2 GetPivot() {
		return pivot;
	}

	public Vector2 GetAnchorMin() {
		return anchorMin;
	}

	public Vector2 GetAnchorMax() {
		return anchorMax;
	}

	public Vector3 GetRotation() {
		return rotation;
	}

	[SerializeField] private Vector2 pivot;
	[SerializeField] private Vector2 anchorMin;
	[SerializeField] private Vector2 anchorMax;
	[SerializeField] private Vector3 rotation;
}

public class CardShuffler : MonoBehaviour {

	[SerializeField] private List<CardData> totalCards = new List<CardData>();
	[SerializeField] private List<CardData> currentCards = new List<CardData>();
	[SerializeField] private GameObject deckHolder;
	[SerializeField] private float movementTime = 0.2f;
	[SerializeField] private Ease movementEase = Ease.OutQuart;
	[SerializeField] private Player player1;
	[SerializeField] private Player player2;
	[SerializeField] private Player player3;
	[SerializeField] private Player player4;
	[SerializeField] private CardDistributionHolder player1Distribution;
	[SerializeField] private CardDistributionHolder player2Distribution;
	[SerializeField] private CardDistributionHolder player3Distribution;
	[SerializeField] private CardDistributionHolder player4Distribution;
	[SerializeField] private GameObject cardPrefab;
	[SerializeField] private CurrentGameData currentGameData;
	/// <summary>
	/// Handle to the running deal. While it is non-null DistributeCards starts nothing, and the
	/// coroutine clears it at its end.
	/// </summary>
	private Coroutine distributionCoroutine;
	[SerializeField] private float waitTimeBetweenThrow = 0.05f;
	/// <summary>
	/// player, cardData and distributionIndex are the inputs of the parameterless SendCard, and
	/// player is also the hand turned over after dealing.
	/// </summary>
	[SerializeField] private Player player;
	[SerializeField] private CardData cardData;
	[SerializeField] private int distributionIndex;
	[SerializeField] private bool reparent;
	[SerializeField] private AudioClip shuffleClip;
	[SerializeField] private float shuffleVolume;
	[SerializeField] private float shufflePitch;
	[SerializeField] private AudioMixerGroup audioMixerGroup;
	[SerializeField] private bool shuffleComplete;
	/// <summary>
	/// The middle card shown last time, destroyed when the next one is made so that only one
	/// exists.
	/// </summary>
	[SerializeField] private GameObject previousMiddleCard;



	public void ShuffleCards() {
		 // Working on a fresh copy leaves totalCards untouched, so each reshuffle starts from the
		 // full deck.
		 currentCards = new List<CardData>();
		for (int i = 0; i < totalCards.Count; i++) {
			currentCards.Add(totalCards[i]);
		}

		System.Random rng = new System.Random();

		// Ordering by one random key per card gives a random permutation, and a new Random is made
		// on each call.
		currentCards = currentCards.OrderBy(card => rng.Next()).ToList();
	}

	public void DistributeCards() {
		// A second call while a deal is running is ignored.
		if (distributionCoroutine == null) {
			if (Application.isPlaying) {
				distributionCoroutine = StartCoroutine(DistributeCardsCoroutine());

			} else {
				DistributeCardsEditor();
			}
		}
	}

	public void SendCard() {
		CardDistributionHolder cardDistributionHolder = null;
		// Index 0 to 3 picks a seat layout. Any other value leaves the holder null, and the
		// overload then throws when it reads the pivot.
		switch (distributionIndex) {
			case 0:
				cardDistributionHolder = player1Distribution;
				break;
			case 1:
				cardDistributionHolder = player2Distribution;
				break;
			case 2:
				cardDistributionHolder = player3Distribution;
				break;
			case 3:
				cardDistributionHolder = player4Distribution;
				break;
		}

		SendCard(player, cardData, cardDistributionHolder);
	}

	public void SendCard(Player currentPlayer, CardData cardData, CardDistributionHolder cardDistributionHolder) {
		if (Application.isPlaying) {
			PlaySound();
		}

		GameObject emptySlot = currentPlayer.GetNextEmptySlot();
		GameObject instantiatedCard = InstantiateCard();
		RectTransform rectTransform = instantiatedCard.GetComponent<RectTransform>();

		Vector2 pivot = cardDistributionHolder.GetPivot();
		Vector2 anchorMax = cardDistributionHolder.GetAnchorMax();
		Vector2 anchorMin = cardDistributionHolder.GetAnchorMin();
		Vector3 rotation = cardDistributionHolder.GetRotation();

		// Parenting to the deck holder's parent, centred, at the holder's anchoredPosition puts
		// the new card exactly over the deck before it moves.
		rectTransform.SetParent(deckHolder.transform.parent, false);
		instantiatedCard.transform.rotation = deckHolder.transform.rotation;
		rectTransform.anchorMin = Vector2.one * 0.5f;
		rectTransform.anchorMax = Vector2.one * 0.5f;
		rectTransform.pivot = Vector2.one * 0.5f;
		rectTransform.anchoredPosition = deckHolder.GetComponent<RectTransform>().anchoredPosition;

		Card card = instantiatedCard.GetComponent<Card>();
		card.SetAllowHoverEnter(false);
		card.SetAllowHoverExit(false);
		// From here the dealt card takes no hover, press or release input.
		card.SetAllowPress(false);
		card.SetAllowRelease(false);

		string cardName = CardFunctions.GetCardName(cardData);
		card.SetCardData(cardData);
		card.gameObject.name = cardName;

		// Reparenting with worldPositionStays true keeps the card on screen at the deck, so the
		// tween below starts there. This has to happen before the pivot and anchors change.
		rectTransform.SetParent(emptySlot.transform, true);
		rectTransform.pivot = pivot; // top card 0.5f,0f
		rectTransform.anchorMax = anchorMax;
		rectTransform.anchorMin = anchorMin;
			if (Application.isPlaying) {
				// Tweening anchoredPosition to zero lands the card on the slot's anchor point,
				// using the seat layout's pivot.
				rectTransform.DOAnchorPos(Vector2.zero, movementTime).SetEase(movementEase);
				rectTransform.DORotateQuaternion(Quaternion.Euler(rotation), movementTime).SetEase(movementEase);
			} else {
				rectTransform.anchoredPosition = Vector2.zero;
				rectTransform.transform.rotation = Quaternion.Euler(rotation);
			}

			// The card joins the hand at once, even while its tween is still running.
			currentPlayer.AddCard(card);
		
	}

	public GameObject InstantiateCard() {
		Card card = Instantiate(cardPrefab).transform.GetComponent<Card>();
		// The prefab must carry a Card component, and ShowSide(false) is applied before the card
		// is placed.
		card.ShowSide(false);
		return card.gameObject;
	}

	private IEnumerator DistributeCardsCoroutine() {

		// Two rounds with swapped batch sizes. Round one gives the seats 3, 2, 3, 2 cards and
		// round two gives 2, 3, 2, 3, so each seat gets 5 and a full deal uses 20 cards.
		for (int distCounter = 0; distCounter < 2; distCounter++) {
			int loopA = 2;
			int loopB = 3;
			if (distCounter == 0) {
				loopA = 3;
				loopB = 2;
			}

			for (int i = 0; i < loopA; i++) {
				// Each loop stops early when the field it checks is null, and that seat then gets
				// fewer cards.
				if (player == null) {
					break;
				}
				// Reading index 0 of an empty list throws. A full deal therefore needs at least 20
				// cards, and 21 for the middle card read after the loops.
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player1, currentCard, player1Distribution);
				yield return new WaitForSeconds(waitTimeBetweenThrow);
			}
			for (int i = 0; i < loopB; i++) {
				if (player2 == null) {
					break;
				}
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player2, currentCard, player2Distribution);
				yield return new WaitForSeconds(waitTimeBetweenThrow);
			}
			for (int i = 0; i < loopA; i++) {
				if (player3 == null) {
					break;
				}
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player3, currentCard, player3Distribution);
				yield return new WaitForSeconds(waitTimeBetweenThrow);
			}
			for (int i = 0; i < loopB; i++) {
				if (player4 == null) {
					break;
				}
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player4, currentCard, player4Distribution);
				yield return new WaitForSeconds(waitTimeBetweenThrow);
			}

			
		}

		// Waiting one movementTime lets the last card's tween finish before the hand is turned
		// over.
		yield return new WaitForSeconds(movementTime);
		player.TurnCards();
		// The same list object, now holding only the undealt cards, is handed to the game data.
		SetMiddleCards(currentCards);
		FlipMiddleCards(currentCards[0]);
		shuffleComplete = true;
		distributionCoroutine = null;
	}

	public void SetMiddleCards(List<CardData> cardData) {
		currentGameData.SetMiddleCards(cardData);
	}

	public void FlipMiddleCards(CardData topCard) {
		if (previousMiddleCard != null) {
			Destroy(previousMiddleCard);
		}

		// The card is spawned at the holder's world position, then parented with
		// worldPositionStays false and anchored at zero, so it sits centred in the holder.
		GameObject card = Instantiate(cardPrefab, deckHolder.transform.position, Quaternion.identity);
		Card middleCard = card.GetComponent<Card>();
		middleCard.SetCardData(topCard);

		RectTransform rectTransform = middleCard.GetComponent<RectTransform>();
		rectTransform.anchorMax = Vector2.one * 0.5f;
		rectTransform.anchorMin = Vector2.one * 0.5f;
		rectTransform.pivot = Vector2.one * 0.5f;
		rectTransform.SetParent(deckHolder.transform, false);
		rectTransform.anchoredPosition = Vector2.zero;
		
		middleCard.InitializeToNormal();

		previousMiddleCard = card;
		middleCard.SetAllowHoverEnter(false);
		middleCard.SetAllowHoverExit(false);
		middleCard.SetAllowPress(false);
		middleCard.SetAllowRelease(false);
	}

	private void DistributeCardsEditor() {
		for (int distCounter = 0; distCounter < 2; distCounter++) {
			int loopA = 2;
			int loopB = 3;
			if (distCounter == 0) {
				loopA = 3;
				loopB = 2;
			}

			for (int i = 0; i < loopA; i++) {
				if (player == null) {
					break;
				}
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player1, currentCard, player1Distribution);
			}
			for (int i = 0; i < loopB; i++) {
				if (player2 == null) {
					break;
				}
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player2, currentCard, player2Distribution);
			}
			for (int i = 0; i < loopA; i++) {
				if (player3 == null) {
					break;
				}
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player3, currentCard, player3Distribution);
			}
			for (int i = 0; i < loopB; i++) {
				if (player4 == null) {
					break;
				}
				CardData currentCard = currentCards[0];
				currentCards.RemoveAt(0);
				SendCard(player4, currentCard, player4Distribution);
			}
		}

		// The editor path turns the hand over but sets no middle cards and leaves shuffleComplete
		// unchanged.
		player.TurnCards();
	}

	public bool ShuffleComplete() {
		return shuffleComplete;
	}

	public void SetShuffleComplete(bool shuffleComplete) {
		this.shuffleComplete = shuffleComplete;
	}

	public void PlaySound() {

		// A missing clip or mixer group skips the sound silently, and dealing carries on.
		if (shuffleClip == null || audioMixerGroup == null) {
			return;
		}

		MMSoundManagerPlayOptions options = new MMSoundManagerPlayOptions();
		options.Pitch = shufflePitch;
		options.Volume = shuffleVolume;
		options.AudioGroup = audioMixerGroup;
		MMSoundManager.Instance.PlaySound(shuffleClip, options);
	}

}
