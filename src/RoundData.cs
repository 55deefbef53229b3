/*
 * Holds the cards played into the four seat slots of the current trick, the winning seat, and the
 * tuning used to clear the table. RemoveAllCards builds one DOTween sequence from the per-card
 * sequences that MoveCardToPoint makes for each filled slot. Each card flies to the winner's side,
 * and a sound plays as each one lands. The component also carries a four-way group selection whose
 * query and color methods report which group is chosen.
 */
using DG.Tweening;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Audio;

public class RoundData : MonoBehaviour {
    /// <summary>
    /// Returned by the Get*Color method whose group matches currentState, while every other group
    /// gets normalColor.
    /// </summary>
    [SerializeField]
    private Color selectedColor = Color.green;
    [SerializeField]
    private Color normalColor = Color.white;
    [SerializeField]
    [Range(0f, 1f)]
    private float roundEndVolume = 1f;
    [SerializeField]
    [Range(0f, 1f)]
    private float roundEndPitch = 1f;
    [SerializeField]
    [Range(0f, 1f)]
    private float perCardVolume = 1f;
    [SerializeField]
    [Range(0f, 1f)]
    private float perCardPitch = 1f;

    /// <summary>
    /// Target uniform scale, reached in finalScaleTime before a card starts moving. The move and
    /// the rotation then take movementTime.
    /// </summary>
    [SerializeField]
    private float finalScale = 1.2f;
    [SerializeField]
    private float finalScaleTime = 0.2f;
    [SerializeField]
    private Ease scaleEase = Ease.OutQuart;

    /// <summary>
    /// Gap between the start offsets of consecutive cards in RemoveAllCards. Only filled slots
    /// advance it.
    /// </summary>
    [SerializeField]
    [Range(0f, 1f)]
    private float cardThrowInterval = 0.1f;
    [SerializeField]
    private Ease movementEase = Ease.OutQuart;
    [SerializeField]
    private Ease rotationEase = Ease.OutQuart;

    [SerializeField]
    private Vector3 downRotation = Vector3.zero;
    [SerializeField]
    private Vector3 upRotation = Vector3.zero;

    /// <summary>
    /// Left and right both default to 90 degrees around Z, so cards going to either side end at the
    /// same angle until one value is changed.
    /// </summary>
    [SerializeField]
    private Vector3 leftRotation = Vector3.forward * 90;
    [SerializeField]
    private Vector3 rightRotation = Vector3.forward * 90;

    /// <summary>
    /// Not serialized, so it starts as Player, the enum's first value.
    /// </summary>
    private RoundDataEnum currentState;

    [SerializeField]
    private Card player1Card;

    [SerializeField]
    private Card player2Card;

    [SerializeField]
    private Card player3Card;

    [SerializeField]
    private Card player4Card;

    /// <summary>
    /// Each SetPlayerNCard also writes this field, so it holds the card most recently passed to any
    /// card setter.
    /// </summary>
    [SerializeField]
    private Card lastThrownCard;

    /// <summary>
    /// Seat index from 0 to 3, which MoveCardToPoint maps to bottom, left, top and right.
    /// </summary>
    [SerializeField]
    private int tricksWinner;

    [SerializeField]
    private GameObject bottomPoint;

    [SerializeField]
    private GameObject leftPoint;

    [SerializeField]
    private GameObject topPoint;

    [SerializeField]
    private GameObject rightPoint;

    [SerializeField]
    private AudioClip roundEndSound;

    [SerializeField]
    private AudioClip perCardSound;

    [SerializeField]
    private AudioMixerGroup audioGroup;

    [SerializeField]
    private float movementTime;

    /// <summary>
    /// All four buttons share currentState, so selecting one group deselects the other three.
    /// </summary>
    public void PlayerButton() {
        currentState = RoundDataEnum.Player;
    }

    public void TweeningButton() {
        currentState = RoundDataEnum.Tweening;
    }

    public void SettingsButton() {
        currentState = RoundDataEnum.Settings;
    }

    public void AudioButton() {
        currentState = RoundDataEnum.Audio;
    }

    public bool ShowPlayer() {
        return currentState == RoundDataEnum.Player;
    }

    public bool ShowTweening() {
        return currentState == RoundDataEnum.Tweening;
    }

    public bool ShowAudio() {
        return currentState == RoundDataEnum.Audio;
    }

    public bool ShowSettings() {
        return currentState == RoundDataEnum.Settings;
    }

    /// <summary>
    /// For example, when currentState is Audio, this returns normalColor while GetAudioColor
    /// returns selectedColor.
    /// </summary>
    public Color GetPlayerColor() {
        if (currentState == RoundDataEnum.Player) {
            return selectedColor;
        }

        return normalColor;
    }

    public Color GetTweeningColor() {
        if (currentState == RoundDataEnum.Tweening) {
            return selectedColor;
        }

        return normalColor;
    }

    public Color GetSettingsColor() {
        if (currentState == RoundDataEnum.Settings) {
            return selectedColor;
        }
        return normalColor;
    }

    public Color GetAudioColor() {
        if (currentState == RoundDataEnum.Audio) {
            return selectedColor;
        }
        return normalColor;
    }

    public Card GetPlayer1Card() {
        return player1Card;
    }

    public Card GetPlayer2Card() {
        return player2Card;
    }

    public Card GetPlayer3Card() {
        return player3Card;
    }

    public Card GetPlayer4Card() {
        return player4Card;
    }

    public Card GetLastThrownCard() {
        return lastThrownCard;
    }

    public void SetPlayer1Card(Card card) {
        player1Card = card;
        lastThrownCard = card;
    }

    public void SetPlayer2Card(Card card) {
        player2Card = card;
        lastThrownCard = card;
    }

    public void SetPlayer3Card(Card card) {
        player3Card = card;
        lastThrownCard = card;
    }

    public void SetPlayer4Card(Card card) {
        player4Card = card;
        lastThrownCard = card;
    }

    public void SetLastThrownCard(Card card) {
        lastThrownCard = card;
    }

    public float GetMovementTime() {
        return movementTime;
    }

    public void SetMovementTime(float movementTime) {
        this.movementTime = movementTime;
    }

    public Ease GetMovementEase() {
        return movementEase;
    }

    public void SetMovementEase(Ease movementEase) {
        this.movementEase = movementEase;
    }

    public Vector3 GetDownRotation() {
        return downRotation;
    }

    public Vector3 GetUpRotation() {
        return upRotation;
    }

    public Vector3 GetLeftRotation() {
        return leftRotation;
    }

    public Vector3 GetRightRotation() {
        return rightRotation;
    }

    public void SetDownRotation(Vector3 downRotation) {
        this.downRotation = downRotation;
    }

    public void SetLeftRotation(Vector3 leftRotation) {
        this.leftRotation = leftRotation;
    }

    public void SetRightRotation(Vector3 rightRotation) {
        this.rightRotation = rightRotation;
    }

    public void SetUpRotation(Vector3 upRotation) {
        this.upRotation = upRotation;
    }

    public void SetTricksWinner(int tricksWinner) {
        this.tricksWinner = tricksWinner;
    }

    public int GetTricksWinner() {
        return tricksWinner;
    }

    /// <summary>
    /// Plays roundEndSound through MMSoundManager with this component's round-end volume, pitch and
    /// mixer group.
    /// </summary>
    public void RoundEndedSound() {
        MMSoundManagerPlayOptions options;
        options = default(MMSoundManagerPlayOptions);
        options.Volume = roundEndVolume;
        options.Pitch = roundEndPitch;
        options.AudioGroup = audioGroup;

        MMSoundManager.Instance.PlaySound(roundEndSound, options);
    }

    /// <summary>
    /// Each MoveCardToPoint call reparents and re-anchors its card immediately when this runs. Only
    /// the tweens wait for their offsets.
    /// </summary>
    public void RemoveAllCards() {
        Sequence movementSequence = DOTween.Sequence();

        float time = 0;

        if (player1Card != null) {
            Sequence cardSequence = MoveCardToPoint(player1Card);

            // The offset grows before each insert, so the first card starts one interval in, not
            // at zero. With an interval of 0.1 and slots 1, 3 and 4 filled, the cards start at
            // 0.1, 0.2 and 0.3, and slot 2 uses no time.
            time += cardThrowInterval;
            movementSequence.Insert(time, cardSequence);
        }

        if (player2Card != null) {
            Sequence cardSequence = MoveCardToPoint(player2Card);

            time += cardThrowInterval;

            movementSequence.Insert(time, cardSequence);
        }

        if (player3Card != null) {
            Sequence cardSequence = MoveCardToPoint(player3Card);

            time += cardThrowInterval;

            movementSequence.Insert(time, cardSequence);
        }

        if (player4Card != null) {
            Sequence cardSequence = MoveCardToPoint(player4Card);

            time += cardThrowInterval;

            movementSequence.Insert(time, cardSequence);
        }

        // The moved cards are destroyed only when the whole sequence ends; a card played into a
        // slot during the animation stays there for the next trick.
        Card[] movedCards = { player1Card, player2Card, player3Card, player4Card };
        // The array is built before this callback, so the checks compare each slot with the card
        // it held when RemoveAllCards ran.
        movementSequence.OnComplete(() => {
            if (player1Card == movedCards[0]) {
                player1Card = null;
            }
            if (player2Card == movedCards[1]) {
                player2Card = null;
            }
            if (player3Card == movedCards[2]) {
                player3Card = null;
            }
            if (player4Card == movedCards[3]) {
                player4Card = null;
            }
            // Destroys every card from the snapshot, skipping only the slots that were empty at
            // the start.
            foreach (Card movedCard in movedCards) {
                if (movedCard != null) {
                    DestroyImmediate(movedCard.gameObject);
                }
            }
        });
    }

    /// <summary>
    /// Changes the card's anchors and parent at once and returns its sequence for the caller to
    /// nest, so the parent sequence decides when it plays.
    /// </summary>
    public Sequence MoveCardToPoint(Card card) {
        RectTransform cardRect = card.GetComponent<RectTransform>();
        // The parent's size is read before reparenting because the offset below belongs to the old
        // parent's rect.
        Vector2 originalParentSize = cardRect.transform.parent.GetComponent<RectTransform>().sizeDelta;
        Vector2 newPivot = new Vector2(0.5f, 0.5f);

        Vector2 newAnchorMin = Vector2.one * 0.5f;
        Vector2 newAnchorMax = Vector2.one * 0.5f;

        // Calculate the new anchored position
        Vector2 originalAnchoredPosition = cardRect.anchoredPosition;

        cardRect.pivot = newPivot;
        cardRect.anchorMin = newAnchorMin;
        cardRect.anchorMax = newAnchorMax;
        // Shifts by half the old parent's width left and half its height up, which is the offset
        // from that parent's center to its top-left corner. A parent of 200 by 100 with position
        // (150, -30) gives (50, 20).
        cardRect.anchoredPosition = new Vector2(
            originalAnchoredPosition.x + (-0.5f * originalParentSize.x),
            originalAnchoredPosition.y + (0.5f * originalParentSize.y)
        );

        GameObject pointObject = null;
        Vector3 rotationRef = Vector3.zero;
        // Any tricksWinner outside 0 to 3 leaves pointObject null, and the SetParent call then
        // throws.
        switch (tricksWinner) {
            case 0:
                pointObject = bottomPoint;
                rotationRef = downRotation;
                break;

            case 1:
                pointObject = leftPoint;
                rotationRef = leftRotation;
                break;

            case 2:
                pointObject = topPoint;
                rotationRef = upRotation;
                break;

            case 3:
                pointObject = rightPoint;
                rotationRef = rightRotation;
                break;
        }

        // Passing true keeps the card's world position, so the card starts where it was. It then
        // slides to anchored zero, which is the point's center now that the anchors and pivot are
        // centered.
        cardRect.SetParent(pointObject.transform, true);

        Sequence cardSequence = DOTween.Sequence();

        var finalScaleTween = cardRect.DOScale(finalScale, finalScaleTime).SetEase(scaleEase);
        var movementTween = cardRect.DOAnchorPos(Vector2.zero, movementTime).SetEase(movementEase);
        var rotationTween = cardRect.DORotateQuaternion(Quaternion.Euler(rotationRef), movementTime).SetEase(rotationEase);

        // Append followed by Join makes the scale play first, then movement and rotation run
        // together. One card takes finalScaleTime plus movementTime, for example 0.2 plus 0.5,
        // which is 0.7 seconds.
        cardSequence.Append(finalScaleTween);
        cardSequence.Append(movementTween);
        cardSequence.Join(rotationTween);

        // The sound fires as each card finishes its own sequence. Because the start times are
        // staggered, the landing sounds come one after another.
        cardSequence.OnComplete(() => {
            PlayPerCardSound();
        });

        return cardSequence;
    }

    public void PlayPerCardSound() {
        MMSoundManagerPlayOptions options;
        options = default(MMSoundManagerPlayOptions);
        options.Volume = perCardVolume;
        options.Pitch = perCardPitch;
        options.AudioGroup = audioGroup;

        // When perCardSound is not assigned, playback is skipped and the card lands silently.
        if (perCardSound != null) {
            MMSoundManager.Instance.PlaySound(perCardSound, options);
        }
    }

    /// <summary>
    /// The four selectable groups behind currentState and the Show and Get*Color methods.
    /// </summary>
    public enum RoundDataEnum {
        Player,
        Tweening,
        Audio,
        Settings
    }
}
