/*
 * Builds the table scene the way the inspector would lay it out, creating objects and filling
 * serialized references by field name with Set, and reaching members of nested holder objects with
 * Get. Each object is created before anything refers to it: seats, then the playing area, trump
 * display, card assets and prefab, game states, deck, the trump and round state machines, input,
 * and finally the GameFlowTool panel, which takes references to almost all of them. Field name
 * strings must match the target type's declared names exactly, including names that don't follow
 * the pattern of their siblings. The root is activated last.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
    /// <summary>
    /// The table scene: the game states, the trump and round state machines, four seats, the deck and
    /// its 24 cards, the playing area, the trump display and the GameFlowTool panel that drives them.
    /// </summary>
    public static class TableScene
    {
        /// <summary>
        /// Four suits times six numbers make the 24 card assets; the suit loop is outer, so the
        /// deck list is grouped by suit in this order.
        /// </summary>
        static readonly CardSuite[] Suits = { CardSuite.Diamond, CardSuite.Heart, CardSuite.Spade, CardSuite.Club };
        static readonly int[] Numbers = { 9, 10, 11, 12, 13, 1 };

        public static GameObject Build()
        {
            GameObject root = Canvas("Table");

            Child(root, "EventSystem").AddComponent<EventSystem>();
            Child(root, "DummyTextLogger").AddComponent<DummyTextLogger>();
            var cursor = Child(root, "MouseCursorSetter").AddComponent<MouseCursorSetter>();
            // Get returns the nested mouse data object, and Set assigns the texture inside it; the
            // two textures are told apart only by name.
            Set(Get(cursor, "normalMouseData"), "mouseTexture", new Texture2D { name = "Arrow" });
            Set(Get(cursor, "pressedMouseData"), "mouseTexture", new Texture2D { name = "Hand" });

            // Seats: 1 at the bottom (face up), 2 left, 3 top, 4 right, five slots each.
            var players = new Player[4];
            // Seats go bottom, left, top and right around the center, with the side seats 800 out
            // and the others 420.
            Vector2[] seatPositions = { new Vector2(0, -420), new Vector2(-800, 0), new Vector2(0, 420), new Vector2(800, 0) };
            CardThrowDirection[] directions = { CardThrowDirection.Up, CardThrowDirection.Right, CardThrowDirection.Down, CardThrowDirection.Left };
            for (int seat = 0; seat < 4; seat++)
            {
                // Seats 2 and 4, at odd indexes, stand sideways: their box is 160x700 and their
                // slots run vertically.
                bool sideways = seat % 2 == 1;
                GameObject seatObject = Child(root, $"Player{seat + 1}", seatPositions[seat].x, seatPositions[seat].y, sideways ? 160 : 700, sideways ? 700 : 160);
                for (int slot = 0; slot < 5; slot++)
                {
                    // Slots are 130 apart: offsets -260, -130, 0, 130 and 260.
                    float offset = (slot - 2) * 130;
                    Child(seatObject, $"Slot{slot + 1}", sideways ? 0 : offset, sideways ? offset : 0, 120, 160);
                }
                players[seat] = seatObject.AddComponent<Player>();
                players[seat].OnInspectorInit();
                // Only the first seat is player 1 and shows its cards.
                Set(players[seat], "isPlayer1", seat == 0);
                Set(players[seat], "displayCards", seat == 0);
                // Up, Right, Down and Left match the seats at bottom, left, top and right, each
                // pointing toward the center.
                Set(players[seat], "cardThrowDirection", directions[seat]);
            }

            GameObject areaObject = Child(root, "PlayingArea", 0, 0, 800, 500);
            areaObject.AddComponent<Image>();
            var playingArea = areaObject.AddComponent<PlayingArea>();

            // Trump display.
            GameObject trumpObject = Child(root, "TrumpDisplayer", 700, 400, 120, 120);
            var trumpImage = Child(trumpObject, "TrumpImage").AddComponent<Image>();
            // The active trump is shown at 100x100 in white, the deactivated one at 60x60 in grey,
            // both over 0.3 s.
            var trumpData = Asset<TrumpDisplayData>("TrumpDisplayData");
            trumpData.GetActiveHolder().SetSize(new Vector2(100, 100));
            trumpData.GetActiveHolder().SetShowTime(0.3f);
            trumpData.GetActiveHolder().SetTrumpEase(Ease.OutBack);
            Set(trumpData.GetActiveHolder(), "trumpColor", Color.white);
            trumpData.GetDeactivateHolder().SetSize(new Vector2(60, 60));
            trumpData.GetDeactivateHolder().SetShowTime(0.3f);
            Set(trumpData.GetDeactivateHolder(), "trumpColor", new Color(0.5f, 0.5f, 0.5f));
            var trumpDisplayer = trumpObject.AddComponent<TrumpDisplayer>();
            Set(trumpDisplayer, "trumpImage", trumpImage);
            Set(trumpDisplayer, "trumpDisplayerData", trumpData);

            // Card assets and the card prefab.
            // Blank sprites: only their names tell the card's face from its back.
            var commonCardData = Asset<CommonCardData>("CommonCardData");
            Set(commonCardData, "backSprite", new Sprite { name = "Back" });
            // The normal deck size of 100x140 equals the Deck holder's box below; hover and
            // selected sizes grow from it.
            Set(commonCardData.GetHoverHolder(), "frontSize", new Vector2(110, 150));
            Set(commonCardData.GetSelectedHolder(), "frontSize", new Vector2(120, 165));
            Set(commonCardData.GetDeactivationHolder(), "cardColor", new Color(0.6f, 0.6f, 0.6f));
            Set(commonCardData.GetNormalHolder(), "deckSize", new Vector2(100, 140));
            var throwEvent = Asset<CardThrowingEvent>("CardThrowEvent");
            var holdEvent = Asset<CardDragEvent>("CardHoldEvent");
            var releaseEvent = Asset<CardDragEvent>("CardReleaseEvent");
            var deck = new List<CardData>();
            foreach (CardSuite suit in Suits)
                foreach (int number in Numbers)
                {
                    // Created with an empty name, then renamed by CardFunctions.GetCardName once
                    // suit and number are set, and the face sprite takes that same name.
                    var card = Asset<CardData>("");
                    Set(card, "cardSuite", suit);
                    Set(card, "cardNumber", number);
                    card.name = CardFunctions.GetCardName(card);
                    Set(card, "cardSprite", new Sprite { name = card.name });
                    deck.Add(card);
                }
            // The prefab has no parent, so it stays outside the scene tree and Find never reaches
            // it; only CardShuffler holds it.
            var cardPrefab = new GameObject("Card");
            cardPrefab.AddComponent<Image>();
            cardPrefab.AddComponent<Canvas>();
            var prefabCard = cardPrefab.AddComponent<Card>();
            Set(prefabCard, "commonCardData", commonCardData);
            Set(prefabCard, "cardThrowingEvent", throwEvent);
            Set(prefabCard, "cardDragEvent", holdEvent);
            Set(prefabCard, "cardReleaseEvent", releaseEvent);
            // The prefab carries its own separate card data asset named "Card", not one of the 24.
            Set(prefabCard, "cardData", Asset<CardData>("Card"));

            // State objects.
            GameObject managerObject = Child(root, "GameStateManager");
            var gameStateManager = managerObject.AddComponent<GameStateManager>();
            // Fetched, not added: the code relies on CurrentGameData already being on the object
            // once GameStateManager is added.
            var gameData = managerObject.GetComponent<CurrentGameData>();
            gameData.SetPlayer1(players[0]);
            gameData.SetPlayer2(players[1]);
            gameData.SetPlayer3(players[2]);
            gameData.SetPlayer4(players[3]);
            gameData.SetIsGameStart(true);
            Set(gameStateManager, "currentGameData", gameData);
            var initialize = Child(managerObject, "InitializeGameState").AddComponent<InitializeGameState>();
            var shuffle = Child(managerObject, "CardShuffleState").AddComponent<CardShuffleState>();
            var trumpFinder = Child(managerObject, "TrumpFinderState").AddComponent<TrumpFinderState>();
            var playingAlone = Child(managerObject, "PlayingAloneState").AddComponent<PlayingAloneState>();
            var roundState = Child(managerObject, "RoundState").AddComponent<RoundState>();
            var gameEnded = Child(managerObject, "GameEndedState").AddComponent<GameEndedState>();
            // The game starts in the initialize state; the rest of the chain is wired further
            // down.
            Set(gameStateManager, "firstState", initialize);

            // The deck and the dealing.
            GameObject deckHolder = Child(root, "Deck", -700, 400, 100, 140);
            var shuffler = Child(root, "CardShuffler").AddComponent<CardShuffler>();
            Set(shuffler, "totalCards", deck);
            Set(shuffler, "deckHolder", deckHolder);
            Set(shuffler, "cardPrefab", cardPrefab);
            Set(shuffler, "currentGameData", gameData);
            // The first seat is assigned twice, to player and to player1.
            Set(shuffler, "player", players[0]);
            for (int seat = 0; seat < 4; seat++)
            {
                Set(shuffler, $"player{seat + 1}", players[seat]);
                var distribution = (CardDistributionHolder)Get(shuffler, $"player{seat + 1}Distribution");
                // Each seat's cards are pivoted and anchored at the bottom center and rotated seat
                // * -90 degrees: 0, -90, -180 and -270.
                Set(distribution, "pivot", new Vector2(0.5f, 0f));
                Set(distribution, "anchorMin", new Vector2(0.5f, 0f));
                Set(distribution, "anchorMax", new Vector2(0.5f, 0f));
                Set(distribution, "rotation", new Vector3(0, 0, seat * -90));
            }

            // Trump selection.
            GameObject trumpManagerObject = Child(root, "TrumpStateManager", active: false);
            var trumpStateManager = trumpManagerObject.AddComponent<TrumpStateManager>();
            var suiteSetter = Child(root, "CardSuiteSetter").AddComponent<CardSuiteSetter>();
            Set(suiteSetter, "currentGameData", gameData);
            Set(suiteSetter, "trumpStateManager", trumpStateManager);
            var trumpStates = new AbsTrumpState[4];
            trumpStates[0] = Child(trumpManagerObject, "Player1TrumpState").AddComponent<Player1TrumpState>();
            trumpStates[1] = Child(trumpManagerObject, "Player2TrumpState").AddComponent<Player2TrumpState>();
            trumpStates[2] = Child(trumpManagerObject, "Player3TrumpState").AddComponent<Player3TrumpState>();
            trumpStates[3] = Child(trumpManagerObject, "Player4TrumpState").AddComponent<Player4TrumpState>();
            for (int seat = 0; seat < 4; seat++)
            {
                // Each trump state passes to the next seat, wrapping from seat 4 back to seat 1
                // through (seat + 1) % 4.
                Set(trumpStates[seat], "nextTrumpState", trumpStates[(seat + 1) % 4]);
                Set(trumpStates[seat], "trumpStateManager", trumpStateManager);
                Set(trumpStates[seat], "cardSuiteSetter", suiteSetter);
                Set(trumpStateManager, $"player{seat + 1}State", trumpStates[seat]);
                // Three hidden prompt objects per seat, twelve in all, are built under
                // CardSuiteSetter.
                Set(suiteSetter, $"player{seat + 1}CurrentSuiteSelection", Child(suiteSetter.gameObject, $"Player{seat + 1}OrderUpPrompt", active: false));
                Set(suiteSetter, $"player{seat + 1}SuiteSelectionUI", Child(suiteSetter.gameObject, $"Player{seat + 1}NameSuitPrompt", active: false));
                Set(suiteSetter, $"player{seat + 1}CardSwapperUI", Child(suiteSetter.gameObject, $"Player{seat + 1}DiscardPrompt", active: false));
            }
            Set(trumpStateManager, "trumpFinderState", trumpFinder);
            Set(trumpStateManager, "gameStateManager", gameStateManager);
            Set(trumpStateManager, "initializationState", initialize);
            Set(trumpStateManager, "playAloneState", playingAlone);
            Set(trumpStateManager, "cardSuiteSetter", suiteSetter);

            var aloneShower = Child(root, "PlayingAloneShower").AddComponent<PlayingAloneShower>();
            Set(aloneShower, "currentGameData", gameData);

            // Tricks.
            GameObject roundDataObject = Child(root, "RoundData");
            var roundData = roundDataObject.AddComponent<RoundData>();
            // The trick points lie at ±300 vertically and ±600 horizontally, inside the seats at
            // ±420 and ±800; cards move to them over 0.3 s.
            Set(roundData, "movementTime", 0.3f);
            Set(roundData, "bottomPoint", Child(roundDataObject, "BottomPoint", 0, -300));
            Set(roundData, "leftPoint", Child(roundDataObject, "LeftPoint", -600, 0));
            Set(roundData, "topPoint", Child(roundDataObject, "TopPoint", 0, 300));
            Set(roundData, "rightPoint", Child(roundDataObject, "RightPoint", 600, 0));
            var thrower = Child(root, "CardThrower").AddComponent<CardThrower>();
            Set(thrower, "currentGameData", gameData);
            Set(thrower, "roundData", roundData);
            Set(thrower, "playingArea", playingArea);
            Set(thrower, "cardThrowingEvent", throwEvent);
            // All four seats share one thrower.
            foreach (Player player in players) Set(player, "cardThrower", thrower);
            // The round machine's object starts inactive too.
            GameObject roundManagerObject = Child(root, "RoundStateManager", active: false);
            var roundStateManager = roundManagerObject.AddComponent<RoundStateManager>();
            var roundStates = new AbsRoundState[4];
            roundStates[0] = Child(roundManagerObject, "Player1RoundState").AddComponent<Player1RoundState>();
            roundStates[1] = Child(roundManagerObject, "Player2RoundState").AddComponent<Player2RoundState>();
            roundStates[2] = Child(roundManagerObject, "Player3RoundState").AddComponent<Player3RoundState>();
            roundStates[3] = Child(roundManagerObject, "Player4RoundState").AddComponent<Player4RoundState>();
            // Each round state gets the states of the next two seats, wrapping around the table;
            // the fourth seat's fields are named player1State and player2State, and Set needs
            // exactly those names.
            Set(roundStates[0], "player2RoundState", roundStates[1]);
            Set(roundStates[0], "player3RoundState", roundStates[2]);
            Set(roundStates[1], "player3RoundState", roundStates[2]);
            Set(roundStates[1], "player4RoundState", roundStates[3]);
            Set(roundStates[2], "player4RoundState", roundStates[3]);
            Set(roundStates[2], "player1RoundState", roundStates[0]);
            Set(roundStates[3], "player1State", roundStates[0]);
            Set(roundStates[3], "player2State", roundStates[1]);
            for (int seat = 0; seat < 4; seat++)
            {
                Set(roundStates[seat], "roundStateManager", roundStateManager);
                Set(roundStateManager, $"player{seat + 1}State", roundStates[seat]);
            }
            Set(roundStateManager, "gameStateManager", gameStateManager);
            Set(roundStateManager, "cardThrower", thrower);
            Set(roundStateManager, "roundData", roundData);
            Set(roundStateManager, "initializeState", initialize);
            Set(roundStateManager, "gameEndedState", gameEnded);

            // The game states' chain.
            Set(initialize, "nextState", shuffle);
            Set(shuffle, "cardShuffler", shuffler);
            Set(shuffle, "trumpState", trumpFinder);
            Set(trumpFinder, "trumpStateManager", trumpStateManager);
            Set(playingAlone, "roundState", roundState);
            Set(playingAlone, "playingAloneShower", aloneShower);
            Set(roundState, "roundStateManager", roundStateManager);
            Set(gameEnded, "initializeState", initialize);

            // Pointer input: the Input System's actions and the card drag.
            GameObject controlsObject = Child(root, "Controls");
            var actions = Asset<InputActionAsset>("Controls");
            // These are the action names Host's Perform fires, so the press, release, escape and
            // mouse commands reach this PlayerInput.
            foreach (string action in new[] { "LeftPressed", "LeftReleased", "RightPressed", "RightReleased", "Escape", "MousePosition" })
                actions.AddAction(action);
            // PlayerInput and Controls share one object.
            controlsObject.AddComponent<PlayerInput>().actions = actions;
            var controls = controlsObject.AddComponent<Controls>();
            var dragManager = Child(root, "CardDragManager").AddComponent<CardDragManager>();
            Set(dragManager, "cardDragHoldEvents", holdEvent);
            Set(dragManager, "cardDragReleaseEvent", releaseEvent);
            Set(dragManager, "playingArea", playingArea);
            Set(dragManager, "controls", controls);
            Set(dragManager, "cardThrower", thrower);

            // The panel the player clicks.
            var tool = Child(root, "GameFlowTool").AddComponent<GameFlowTool>();
            // The first seat's field is player, not player1.
            Set(tool, "player", players[0]);
            Set(tool, "player2", players[1]);
            Set(tool, "player3", players[2]);
            Set(tool, "player4", players[3]);
            // GameFlowTool gets the same four trump states the trump manager holds.
            for (int seat = 0; seat < 4; seat++) Set(tool, $"player{seat + 1}State", trumpStates[seat]);
            Set(tool, "trumpStateManager", trumpStateManager);
            Set(tool, "gameStateManager", gameStateManager);
            Set(tool, "cardSuiteSetter", suiteSetter);
            Set(tool, "initializationState", initialize);
            Set(tool, "shuffleState", shuffle);
            Set(tool, "trumpFinderState", trumpFinder);
            Set(tool, "playAloneState", playingAlone);
            Set(tool, "roundState", roundState);
            Set(tool, "gameEndedState", gameEnded);
            Set(tool, "playingAloneShower", aloneShower);
            Set(tool, "roundStateManager", roundStateManager);
            Set(tool, "cardThrower", thrower);
            // Activated only after every reference above is set.
            root.SetActive(true);
            return root;
        }
    }
}
