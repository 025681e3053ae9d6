/*
 * Holds a player's card deck and a hand of at most five cards drawn from it. The deck array is
 * never shrunk; cardsInDeck marks how many entries at its front can still be drawn, and
 * popRandomCard feeds both dealHand and refillHand. addCardsToDeck expands each card into one more
 * copy than its bits 3-4 encode.
 */
using System;
using UnityEngine;

public class FleetDeck {
	private int[] hand;
	private int[] deck;
	
	private int cardsInDeck;
	public float reinforceEnergy;
	
	private System.Random rand = new System.Random();

	public FleetDeck() {
		hand = new int[0];
		deck = new int[0];
		cardsInDeck = 0;
	}

	/// <summary>
	/// Keeps the player's arrays by reference, so draws that rearrange deck entries in place also
	/// change the player's deck array.
	/// </summary>
	public FleetDeck(BattlePlayerClient player) {
		hand = player.hand;
		deck = player.deck;
		cardsInDeck = deck.Length;
		reinforceEnergy = player.reinforceEnergy;
	}
	
	public int removeCardFromHand(int handId) {
		int[] newHand = new int[hand.Length - 1];
		for (int i = 0; i < hand.Length; i++) {
			if (i < handId)
				newHand[i] = hand[i];
			else if (i > handId)
				newHand[i-1] = hand[i];
		}
		
		int card = hand[handId];
		hand = newHand;
		return card;
	}
	
	public void refillHand(bool ordered) {
		int refill = 5 - hand.Length;
		if (cardsInDeck < refill) {
			refill = cardsInDeck;
		}

		int[] nhand = new int[hand.Length + refill];
		for (int i = 0; i < hand.Length; i++) {
			nhand[i] = hand[i];
		}
		for (int i = 0; i < refill; i++) {
			nhand[i + hand.Length] = popRandomCard(ordered);
		}
		
		hand = nhand;
	}
	
	public int[] getHand() {
		return hand;
	}
	
	public int[] getDeck() {
		return deck;
	}
	
	public int getCardsInDeck() {
		return cardsInDeck;
	}
	
	/// <summary>
	/// Field zero of the comma list is skipped; each later field is parsed as one card and
	/// appended.
	/// </summary>
	public void addCardsToDeck(string fleetDesignIn) {
		string[] vals = fleetDesignIn.Split(new[] { ',' });
		for (int i = 1; i < vals.Length; i++)
			addCardsToDeck(new[] {Int32.Parse(vals[i])});
	}
	
	public void addCardsToDeck(int[] cardsIn) {
		int a = 0;
		// For example, card 13 gives (13>>3)&3 = 1, so two copies are appended.
		for (int i = 0; i < cardsIn.Length; i++)
			a += ((cardsIn[i] >> 3) & 3) + 1;
		
		int[] ndeck = new int[cardsInDeck + a];
		for (int i = 0; i < cardsInDeck; i++) {
			ndeck[i] = deck[i];
		}

		int j = cardsInDeck;
		for (int i = 0; i < cardsIn.Length; i++) {
			for (int k = ((cardsIn[i] >> 3) & 3) + 1; k > 0; k--) {
				ndeck[j] = cardsIn[i];
				j++;
			}
		}

		deck = ndeck;
		cardsInDeck = deck.Length;
	}

	public void dealHand(bool ordered) {
		int handSize = 5;
		if (cardsInDeck < handSize)
			handSize = cardsInDeck;
		
		hand = new int[handSize];
		for (int i = 0; i < handSize; i++)
			hand[i] = popRandomCard(ordered);
	}
	
	/// <summary>
	/// Only the first cardsInDeck entries are live. An unordered draw moves the last live card into
	/// the gap; an ordered draw takes the front card and shifts the rest down, which keeps their
	/// order.
	/// </summary>
	public int popRandomCard(bool ordered) {
		int index = rand.Next(cardsInDeck);
		if (ordered) index = 0;
		int card = deck[index];
		
		cardsInDeck--;
		if (ordered) {
			for (int i = 0; i < cardsInDeck; i++)
				deck[i] = deck[i+1];
		} else {
			deck[index] = deck[cardsInDeck];
		}
		return card;
	}
}
