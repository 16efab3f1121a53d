using Game.Scripts.Poker;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Scripts.UI.Widgets
{
	/// <summary>
	/// One card on the table: its "Face" and "Back" images and its "Hold" marker.
	/// </summary>
	public class CardGameObject
	{
		private const string CARDS_PATH = "Cards/";

		private GameObject cardObject;
		private GameObject face;
		private GameObject back;
		private GameObject hold;
		private Card card;

		public CardGameObject(GameObject cardObject)
		{
			this.cardObject = cardObject;
			face = UnityUtils.FindChildByName(cardObject, "Face");
			back = UnityUtils.FindChildByName(cardObject, "Back");
			hold = UnityUtils.FindChildByName(cardObject, "Hold");
		}

		public bool ShowHold
		{
			get { return hold.activeSelf; }
		}

		public void InitializeCardClickAction(Action action)
		{
			cardObject.GetComponent<Button>().onClick.AddListener(action);
		}

		/// <summary>
		/// Face down, hold off.
		/// </summary>
		public void Reset()
		{
			face.SetActive(false);
			back.SetActive(true);
			hold.SetActive(false);
		}

		/// <summary>
		/// Sets the face to the card; the card stays face down until Flip.
		/// </summary>
		public void ShowCardValue(Card card)
		{
			this.card = card;
			face.GetComponent<Image>().sprite = Resources.Load<Sprite>(CARDS_PATH + card);
		}

		public void Flip()
		{
			face.SetActive(true);
			back.SetActive(false);
		}

		public void CardClicked()
		{
			hold.SetActive(!hold.activeSelf);
		}

		/// <summary>
		/// The slot and the card, joined with '-', such as "1-QUEEN-HEARTS".
		/// </summary>
		public string GetInfo(int slot)
		{
			return slot + "-" + card;
		}
	}
}
