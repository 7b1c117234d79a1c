/*
 * Chooses the card that seat Player_ID plays late in a trick, both before and after the trump
 * (Hakam) is known. When that seat cannot follow suit, it either opens the hidden trump or turns
 * its own card into the trump. It also drives the exit, info, sound, vibration and continue
 * buttons. The pickers read shared state (CardInRunningUtter, highestIndex, Hakam, TotalAekka,
 * AllLobbyPlayers) and chain helper pickers that may return null. Each null falls back step by
 * step to a smaller card, a hidden card and finally a random card from TotalCards. Opening the
 * trump plays an animation, returns the Hakam card to HighestIndex's hand, and re-sorts that hand
 * a second later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = System.Random;

public partial class NetworkHundler : MonoBehaviour
{
	/// <summary>
	/// Returns Player_ID's card given led suit c and HighestCard, the card now winning the trick.
	/// It branches first on the CheckAnyPlayerContainsAnyCard result for c, then on whether the
	/// trick holds the mindi, then on whether c is the trump suit and whether highestIndex is 0 or
	/// 2. In the 0-or-2 branches the picks lean to giving up the mindi or staying low; in the
	/// others they lean to beating HighestCard.
	/// </summary>
	public GameObject PickTheFifthCardAfterHakam(char c, int Player_ID, GameObject HighestCard)
	{
		GameObject _temp = null;
		var CheckAnyPlayerContainsHakam = CheckAnyPlayerContainsAnyCard(c, Player_ID);
		var mindiInBoard = CheckMindiInRunningUttar(CardInRunningUtter);
		if (CheckAnyPlayerContainsHakam)
		{
			if (mindiInBoard)
			{
				if (c == Hakam.name[0])
				{
					if (highestIndex == 0 || highestIndex == 2)
					{


						// With HighestCard tagged 13 and TotalAekka[c] empty, the mindi of c is
						// released; otherwise it tries above 13, then the highest trump, kept only
						// if it outranks HighestCard.
						if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
						{
							_temp = PickTheMindiFromTheUttar(c, Player_ID);
						}
						else
						{
							_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 13);
							if (_temp == null)
							{
								_temp = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
								// Tags compare as integers: a highest trump tagged 11 against
								// HighestCard 12 is dropped (11 <= 12), leaving the smallest-card
								// fallback further down.
								if (int.Parse(_temp.tag) <= int.Parse(HighestCard.tag))
								{
									_temp = null;
								}
							}
						}
					}

					else
					{

						// The first try uses threshold 13, then HighestCard's own tag.
						_temp = PickTheHighestCardthanMindi(c, Player_ID, 13);

						if (_temp == null)
						{
							_temp = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
						}
					}
				}
				else
				{
					if (highestIndex == 0 || highestIndex == 2)
					{
						if (HighestCard.name[0] == Hakam.name[0])
						{
							// When a trump is winning, the mindi of c is given only if
							// FindEnymyKapatInUttar finds no following opponent marked out of c.
							var CheckEnymyInUttor = FindEnymyKapatInUttar(Player_ID, 1, c);
							if (!CheckEnymyInUttor)
							{
								_temp = PickTheMindiFromTheUttar(c, Player_ID);
							}
						}
						else
						{
							if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
							{
								_temp = PickTheMindiFromTheUttar(c, Player_ID);
							}
							// Reached only when no mindi was chosen and HighestCard's tag is 11 or
							// less; a candidate that does not outrank it, or is itself the 9, is
							// dropped.
							if (_temp == null && int.Parse(HighestCard.tag) <= 11)
							{
								_temp = PickTheHighestCardFromAnyUttar(c, Player_ID);
								if (int.Parse(_temp.tag) <= int.Parse(HighestCard.tag) || _temp.tag == "9")
								{
									_temp = null;
								}
							}
						}
					}
					else
					{
						// Against a winning trump nothing is tried here, so _temp stays null for
						// the smallest-card fallback below.
						if (HighestCard.name[0] != Hakam.name[0])
						{
							_temp = PickTheHighestCardthanMindi(c, Player_ID, 13);
							if (_temp == null)
							{
								_temp = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
							}
						}
					}
				}
			}
			else
			{
				if (c == Hakam.name[0])
				{
					if (highestIndex == 0 || highestIndex == 2)
					{
						if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
						{
							_temp = PickTheMindiFromTheUttar(c, Player_ID);
						}
					}
					else
					{
						_temp = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
					}
				}
				else
				{
					if (highestIndex == 0 || highestIndex == 2)
					{
						if (HighestCard.name[0] == Hakam.name[0])
						{
							var CheckEnymyInUttor = FindEnymyKapatInUttar(Player_ID, 1, c);
							if (!CheckEnymyInUttor)
							{
								_temp = PickTheMindiFromTheUttar(c, Player_ID);
							}
						}
						else
						{
							var CheckEnymyInUttor = FindEnymyKapatInUttar(Player_ID, 1, c);
							if (HighestCard.tag == "13" && TotalAekka[c].Count == 0 && !CheckEnymyInUttor)
							{
								_temp = PickTheMindiFromTheUttar(c, Player_ID);
							}
							else if (int.Parse(HighestCard.tag) < 9)
							{
								_temp = PickTheHighestCardthanMindi(c, Player_ID, 10);
							}
						}
					}
					else
					{
						if (HighestCard.name[0] != Hakam.name[0])
						{
							_temp = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
						}
					}

					// Runs after the branch above and overwrites whatever it chose: against a
					// non-trump HighestCard tagged below 10, the pick is redone with threshold 10,
					// then falls back to the smallest card of c.
					if (int.Parse(HighestCard.tag) < 10 && HighestCard.name[0] != Hakam.name[0])
					{
						_temp = PickTheHighestCardthanMindi(c, Player_ID, 10);
						if (_temp == null)
						{
							_temp = PickTheSmallestCardFromAnyUttar(c, Player_ID);
						}
					}
				}
			}
			// Any path that left _temp null while the check for c succeeded plays the smallest
			// card of c.
			if (_temp == null)
			{
				_temp = PickTheSmallestCardFromAnyUttar(c, Player_ID);
			}
		}
		else
		{
			// From here the check for c failed, so picks come from trump cards or from the
			// hidden-card helpers PickMindiForHideUttar and PickSmallestHideCard.
			if (mindiInBoard)
			{
				if (c == Hakam.name[0])
				{
					if (highestIndex == 0 || highestIndex == 2)
					{
						if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
						{
							_temp = PickMindiForHideUttar(Player_ID);
						}
						else
						{
							// With count 1 this reads only the next seat's Kapat flag.
							var CheckEnymyInUttor = CheckEnemyContainHakam(Player_ID, 1);
							if (!CheckEnymyInUttor)
							{
								_temp = PickMindiForHideUttar(Player_ID);
							}
						}
					}
				}
				else
				{
					var IfHakamInPlayers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
					var CheckEnymyInUttor = FindEnymyKapatInUttar(Player_ID, 1, c);
					if ((highestIndex == 0 || highestIndex == 2))
					{
						if (HighestCard.name[0] == Hakam.name[0])
						{
							if (!CheckEnymyInUttor)
							{
								_temp = PickMindiForHideUttar(Player_ID);
							}
							else if (HighestCard.tag != "13" && IfHakamInPlayers)
							{
								_temp = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
								// If the highest trump held is below the winning trump, it is
								// discarded so the hidden-card fallback applies; equal tags keep
								// it.
								if (int.Parse(_temp.tag) < int.Parse(HighestCard.tag)) { _temp = null; }
							}
						}
						else
						{
							if (HighestCard.tag == "13" && !CheckEnymyInUttor && TotalAekka[c].Count == 0)
							{
								_temp = PickMindiForHideUttar(Player_ID);
							}
							else if (IfHakamInPlayers)
							{
								if (!CheckEnymyInUttor)
								{
									_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 9);
								}
								else
								{
									_temp = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
								}
							}
						}
					}

					else
					{
						if (HighestCard.name[0] == Hakam.name[0])
						{
							if (IfHakamInPlayers)
							{
								if (!CheckEnymyInUttor)
								{
									_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
								}
								else
								{
									_temp = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
									if (int.Parse(_temp.tag) < int.Parse(HighestCard.tag))
									{
										_temp = null;
									}
								}
							}
						}
						else
						{
							if (IfHakamInPlayers)
							{
								_temp = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
							}
						}

					}
				}
			}
			else
			{
				if (c == Hakam.name[0])
				{
					if (highestIndex == 0 || highestIndex == 2)
					{
						if (HighestCard.tag == "13" && TotalAekka[c].Count == 0)
						{
							_temp = PickMindiForHideUttar(Player_ID);
						}
					}
				}
				else
				{
					var IfHakamInPlayers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
					var CheckEnymyInUttor = FindEnymyKapatInUttar(Player_ID, 1, c);
					if (highestIndex == 0 || highestIndex == 2)
					{
						if (HighestCard.name[0] == Hakam.name[0])
						{
							if (!CheckEnymyInUttor)
							{
								_temp = PickMindiForHideUttar(Player_ID);
							}
							else if (HighestCard.tag != "13" && IfHakamInPlayers)
							{
								_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 13);

							}
						}
						else
						{
							if (HighestCard.tag == "13" && !CheckEnymyInUttor && TotalAekka[c].Count == 0)
							{
								_temp = PickMindiForHideUttar(Player_ID);
							}
						}
					}
					else
					{
						if (IfHakamInPlayers)
						{
							if (HighestCard.name[0] == Hakam.name[0])
							{
								// A winning trump below 10 draws the trump mindi (when no opponent
								// after is marked out of c), else a trump above it; at 10 or more,
								// only a trump above its tag is tried.
								if (int.Parse(HighestCard.tag) < 10)
								{
									if (!CheckEnymyInUttor)
									{
										_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
										if (_temp == null)
										{
											_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
										}
									}
									else
									{
										_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);
									}
								}
								else
								{
									_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
								}
							}
							else
							{
								if (!CheckEnymyInUttor)
								{
									_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
								}
								else
								{
									_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, 10);

								}
								if (_temp == null)
								{
									_temp = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
								}
							}
						}
					}
				}
			}

			// Without suit c, the last named step before the random pick is the smallest hidden
			// card.
			if (_temp == null)
			{
				_temp = PickSmallestHideCard(Player_ID);
			}
		}
		if (_temp == null)
		{
			// Unity's integer Random.Range excludes its upper bound, so the index is 0..Count-1;
			// an empty TotalCards makes ElementAt throw.
			_temp = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(UnityEngine.Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
		}
		return _temp;
	}


	/// <summary>
	/// Returns the Kapat flag of one seat after Player_ID, wrapping past MaxPlayer with one
	/// subtraction. Count 1 reads the next seat; count 2 overwrites that with the seat two on, so
	/// only that seat decides; any other count returns false. Example: MaxPlayer 6, Player_ID 5
	/// gives next seat 6-6=0, and count 2 gives seat 1.
	/// </summary>
	public bool CheckEnemyContainHakam(int Player_ID, int CheckCount)
	{
		var NextPlayerId = Player_ID + 1; bool _Temp = false;
		if (CheckCount == 1 || CheckCount == 2)
		{
			if (NextPlayerId >= MaxPlayer)
			{
				NextPlayerId -= MaxPlayer;
			}
			_Temp = AllLobbyPlayers[NextPlayerId].Kapat;
		}

		if (CheckCount == 2)
		{
			NextPlayerId++;
			if (NextPlayerId >= MaxPlayer)
			{
				NextPlayerId -= MaxPlayer;
			}
			_Temp = AllLobbyPlayers[NextPlayerId].Kapat;
		}
		return _Temp;
	}

	/// <summary>
	/// True when an opponent still to play in this trick is known to be out of suit c (its
	/// HakamUttar lists c, or c is its KapatUttar). CheckCount 1 checks the seat after Player_ID;
	/// CheckCount 2 also the seat three on, and at six players the seat five on.
	/// </summary>
	public bool FindEnymyKapatInUttar(int Player_ID, int CheckCount, char c)
	{
		bool isKapat = false;
		// Seats still to act after this one. Example: six players and four cards on the table give
		// 6-4-1 = 1, so only offset 1 can match even when CheckCount is 2.
		int StillToPlay = MaxPlayer - CardInRunningUtter.Count - 1;
		for (int offset = 1; offset < MaxPlayer; offset = offset + 2)
		{
			if (offset > 1 && CheckCount != 2)
			{
				break;
			}
			// A single subtraction wraps correctly because Player_ID + offset stays below
			// 2*MaxPlayer.
			int Enemy_ID = Player_ID + offset;
			if (Enemy_ID >= MaxPlayer)
			{
				Enemy_ID -= MaxPlayer;
			}
			if (offset <= StillToPlay && (AllLobbyPlayers[Enemy_ID].HakamUttar.Contains(c) || AllLobbyPlayers[Enemy_ID].KapatUttar == c))
			{
				isKapat = true;
			}
		}
		return isKapat;
	}

	/// <summary>
	/// The card played right after the hidden trump is opened, by a player out of the led suit:
	/// the highest trump when the trick holds a 9, else the lowest trump; without a trump, the
	/// lowest card that is not a 9.
	/// </summary>
	public GameObject PickCardFromHakam(int Player_ID)
	{
		GameObject _temp = null;
		if (CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID))
		{
			if (CheckMindiInRunningUttar(CardInRunningUtter))
			{
				_temp = PickTheHighestCardFromAnyUttar(Hakam.name[0], Player_ID);
			}
			else
			{
				_temp = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
			}
		}
		else
		{
			_temp = PickSmallestHideCard(Player_ID);
		}
		if (_temp == null)
		{
			// This is the same random fallback as the other pickers, and it needs a non-empty
			// hand.
			_temp = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(UnityEngine.Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
		}
		return _temp;
	}

	/// <summary>
	/// Picks Player_ID's card while the trump is still hidden. Holding suit c, it plays the mindi
	/// when highestIndex is 1 or 3 or when HighestCard's tag is 9 or less. When the mindi is in the
	/// trick it then tries to beat HighestCard, and otherwise plays the smallest card of c. Without
	/// suit c it marks the trump as revealed and either opens the hidden trump (Gm_Mode 0) or makes
	/// its own pick the trump.
	/// </summary>
	public GameObject PickTheSixthCardBeforeHakam(char c, int Player_ID, GameObject HighestCard)
	{
		GameObject _temp = null;
		var CheckAnyPlayerContainsHakam = CheckAnyPlayerContainsAnyCard(c, Player_ID);
		if (CheckAnyPlayerContainsHakam)
		{
			var mindiInBoard = CheckMindiInRunningUttar(CardInRunningUtter);
			if (mindiInBoard)
			{
				if (highestIndex == 1 || highestIndex == 3)
				{
					_temp = PickTheMindiFromTheUttar(c, Player_ID);
				}
				else
				{
					if (int.Parse(HighestCard.tag) <= 9)
					{
						_temp = PickTheMindiFromTheUttar(c, Player_ID);
					}
					if (_temp == null)
					{
						_temp = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
					}
				}
			}
			else
			{
				if (highestIndex == 1 || highestIndex == 3)
				{
					_temp = PickTheMindiFromTheUttar(c, Player_ID);
				}
				else
				{
					if (int.Parse(HighestCard.tag) <= 9)
					{
						_temp = PickTheMindiFromTheUttar(c, Player_ID);
					}
				}
			}
			if (_temp == null)
			{
				_temp = PickTheSmallestCardFromAnyUttar(c, Player_ID);
			}
		}
		else
		{
			// CheckC is replaced by a new empty dictionary each time the trump is revealed here.
			CheckC = new Dictionary<int, List<GameObject>>();
			HakamPadi = true;
			if (Global.Gm_Mode == 0)
			{
				HideHakamPadi = true;
				// The animation call also adds Hakam to HighestIndex's hand and may clear
				// RunningPlayearId's HakamUttar. It runs before PickCardFromHakam, so that pick
				// sees the updated hand.
				SettheHakamOpenAnimation();
				SetHakamToAllPlayers();
				_temp = PickCardFromHakam(Player_ID);
			}
			else
			{
				// No hidden card is opened in this mode: the card chosen to play is assigned to
				// Hakam before SetHakamToAllPlayers is called.
				_temp = PickCardToSetKatteHakam(Player_ID);
				Hakam = _temp;
				SetHakamToAllPlayers();
			}
		}
		return _temp;
	}


	/// <summary>
	/// Picks Player_ID's card once the trump is known. Holding suit c, it follows the mindi-or-beat
	/// pattern but tries nothing of c against a winning trump. Without c, when highestIndex is 1 or
	/// 3 it gives a hidden mindi or the trump mindi, and otherwise it trumps in. Its fallbacks run
	/// through hidden cards and the lowest non-9 card to a random card.
	/// </summary>
	public GameObject PickTheSixthCardAfterHakam(char c, int Player_ID, GameObject HighestCard)
	{
		GameObject _temp = null;
		// Despite its name, this holds the CheckAnyPlayerContainsAnyCard result for suit c; the
		// board check is the Mindi variable below.
		bool IsMindiInRunningBoard = CheckAnyPlayerContainsAnyCard(c, Player_ID);
		if (IsMindiInRunningBoard)
		{
			var Mindi = CheckMindiInRunningUttar(CardInRunningUtter);
			if (Mindi)
			{
				if (highestIndex == 1 || highestIndex == 3)
				{
					_temp = PickTheMindiFromTheUttar(c, Player_ID);
				}
				else
				{
					// When a trump is winning, no card of c is tried, so the smallest card of c is
					// played below.
					if (HighestCard.name[0] != Hakam.name[0])
					{
						if (int.Parse(HighestCard.tag) <= 9)
						{
							_temp = PickTheMindiFromTheUttar(c, Player_ID);
						}
						if (_temp == null)
						{
							_temp = PickTheHighestCardthanMindi(c, Player_ID, int.Parse(HighestCard.tag));
						}
					}
				}
			}
			else
			{
				if (highestIndex == 1 || highestIndex == 3)
				{
					_temp = PickTheMindiFromTheUttar(c, Player_ID);
				}
				else
				{
					_temp = PickTheSmallestCardFromAnyUttar(c, Player_ID);
				}
			}
			if (_temp == null)
			{
				_temp = PickTheSmallestCardFromAnyUttar(c, Player_ID);
			}
		}
		else
		{
			var Mindi = CheckMindiInRunningUttar(CardInRunningUtter);
			if (Mindi)
			{
				var IfHakamInPlayers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);

				if (c != Hakam.name[0])
				{
					if (highestIndex == 1 || highestIndex == 3)
					{
						_temp = PickMindiForHideUttar(Player_ID);
						if (_temp == null && IfHakamInPlayers)
						{
							_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
						}
					}
					else
					{
						if (HighestCard.name[0] == Hakam.name[0])
						{

							// A winning trump below 10 draws the trump mindi first, else a trump
							// above it; at 10 or higher, only a trump above its tag is tried.
							if (int.Parse(HighestCard.tag) < 10 && IfHakamInPlayers)
							{
								_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
								if (_temp == null)
								{
									_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
								}
							}
							else if (int.Parse(HighestCard.tag) >= 10 && IfHakamInPlayers)
							{
								_temp = PickTheHighestCardthanMindi(Hakam.name[0], Player_ID, int.Parse(HighestCard.tag));
							}
						}
						else
						{
							if (IfHakamInPlayers)
							{
								_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
								if (_temp == null)
								{
									_temp = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
								}
							}
						}
					}
				}
				else
				{
					if (highestIndex == 1 || highestIndex == 3)
					{
						_temp = PickMindiForHideUttar(Player_ID);
					}
				}
				if (_temp == null)
				{
					_temp = PickSmallestHideCard(Player_ID);
				}
			}
			else
			{
				var IfHakamInPlayers = CheckAnyPlayerContainsAnyCard(Hakam.name[0], Player_ID);
				if (c != Hakam.name[0])
				{
					if (highestIndex == 1 || highestIndex == 3)
					{
						_temp = PickMindiForHideUttar(Player_ID);
						if (_temp == null && IfHakamInPlayers)
						{
							_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
						}
					}
					else
					{
						if (HighestCard.name[0] == Hakam.name[0])
						{
							if (int.Parse(HighestCard.tag) < 10 && IfHakamInPlayers)
							{
								_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
							}
						}
						else
						{
							if (IfHakamInPlayers)
							{
								_temp = PickTheMindiFromTheUttar(Hakam.name[0], Player_ID);
								if (_temp == null)
								{
									_temp = PickTheSmallestCardFromAnyUttar(Hakam.name[0], Player_ID);
								}
							}
						}
					}
					// The last named step, PickTheCardWithOutMindi, skips any tag-9 card.
					if (_temp == null)
					{
						_temp = PickSmallestHideCard(Player_ID);
						if (_temp == null)
						{
							_temp = PickTheCardWithOutMindi(Player_ID);
						}
					}
				}
				else
				{
					if (highestIndex == 1 || highestIndex == 3)
					{
						_temp = PickMindiForHideUttar(Player_ID);
						if (_temp == null)
						{
							_temp = PickSmallestHideCard(Player_ID);
							if (_temp == null)
							{
								_temp = PickTheCardWithOutMindi(Player_ID);
							}
						}
					}
					else
					{
						_temp = PickSmallestHideCard(Player_ID);
						if (_temp == null)
						{
							_temp = PickTheCardWithOutMindi(Player_ID);
						}
					}
				}
			}
		}
		if (_temp == null)
		{
			_temp = AllLobbyPlayers[Player_ID].TotalCards.ElementAt(
				UnityEngine.Random.Range(0, AllLobbyPlayers[Player_ID].TotalCards.Count));
		}
		return _temp;
	}

	public GameObject PickTheCardWithOutMindi(int Player_Id)
	{
		// Scans for the lowest integer tag other than "9"; any tag below 20 can win, ties keep the
		// earlier card, and an empty hand or one of only 9s returns null. Example: tags 9, 12, 5
		// give the 5.
		var SmallestPoint = 20; GameObject g = null;
		for (int i = 0; i < AllLobbyPlayers[Player_Id].TotalCards.Count; i++)
		{
			if (AllLobbyPlayers[Player_Id].TotalCards[i].tag != "9")
			{
				if (int.Parse(AllLobbyPlayers[Player_Id].TotalCards[i].tag) < SmallestPoint)
				{
					g = AllLobbyPlayers[Player_Id].TotalCards[i];
					SmallestPoint = int.Parse(AllLobbyPlayers[Player_Id].TotalCards[i].tag);
				}
			}
		}
		return g;
	}

	public void SettheHakamOpenAnimation()
	{
		// MyPlayer maps HighestIndex to an animation slot relative to the local seat. Example:
		// four players, HighestIndex 1, PlayerIndex 3 give 1-3-1 = -3, plus 4 = 1. When
		// HighestIndex differs from PlayerIndex the result lies in 0..MaxPlayer-2, leaving the
		// last slot (5 or 3) to the local seat's own branch.
		int MyPlayer = HighestIndex - PlayerIndex - 1;
		if (MyPlayer < 0)
		{
			MyPlayer += MaxPlayer;
		}
		// BackCards[0] is straightened and its Animator enabled in every case, even when the
		// HideIndex card is the one animated.
		BackCards[0].transform.rotation = Quaternion.Euler(0, 0, 0f);

		BackCards[0].GetComponent<Animator>().enabled = true;

		if (MaxPlayer == 6)
		{
			if (HighestIndex != PlayerIndex)
			{
				BackCards[0].GetComponent<Animator>().enabled = true;
				// This Play call passes no layer or start time, unlike the other calls here, which
				// restart their clip at time 0.
				BackCards[0].GetComponent<Animator>().Play(HakamOpenAnimation6[MyPlayer]);
			}
			else
			{
				BackCards[HideIndex].GetComponent<Animator>().enabled = true;

				if (Application.platform == RuntimePlatform.Android)
				{
					// On Android devices over 7.5 inches diagonal, a separate clip is used for the
					// local seat.
					if (DeviceDiagonalSizeInInches() > 7.5f)
					{
						BackCards[HideIndex].GetComponent<Animator>().Play("DownOpenHakamAnimationMitab", -1, 0f);
					}
					else
					{
						BackCards[HideIndex].GetComponent<Animator>().Play(HakamOpenAnimation6[5], -1, 0f);
					}
				}
				else
				{
					BackCards[HideIndex].GetComponent<Animator>().Play(HakamOpenAnimation6[5], -1, 0f);
				}
			}
		}
		else
		{
			if (HighestIndex != PlayerIndex)
			{
				BackCards[0].GetComponent<Animator>().enabled = true;
				BackCards[0].GetComponent<Animator>().Play(HakamOpenAnimation4[MyPlayer], -1, 0f);
			}
			else
			{
				BackCards[HideIndex].GetComponent<Animator>().enabled = true;
				if (Application.platform == RuntimePlatform.Android)
				{
					if (DeviceDiagonalSizeInInches() > 7.5f)
					{
						BackCards[HideIndex].GetComponent<Animator>().Play("DownOpenHakamAnimationMitab", -1, 0f);
					}
					else
					{
						BackCards[HideIndex].GetComponent<Animator>().Play(HakamOpenAnimation4[3], -1, 0f);
					}
				}
				else
				{
					BackCards[HideIndex].GetComponent<Animator>().Play(HakamOpenAnimation4[3], -1, 0f);
				}
			}
		}

		for (int i = 0; i < CardInRunningUtter.Count; i++)
		{
			if (CardInRunningUtter[i].name[0] == Hakam.name[0])
			{
				CardInRunningUtter[i].GetComponent<SpriteRenderer>().color = Global.HakamColor;
			}
		}

		Hakam.GetComponent<SpriteRenderer>().color = Global.HakamColor;

		// The revealed card goes back into HighestIndex's hand and into the suit list chosen by
		// its first letter; any letter other than c, f or k goes to Lali.
		AllLobbyPlayers[HighestIndex].TotalCards.Add(Hakam);

		if (Hakam.name[0] == 'c')
		{
			AllLobbyPlayers[HighestIndex].Chatti.Add(Hakam);
		}
		else if (Hakam.name[0] == 'f')
		{
			AllLobbyPlayers[HighestIndex].Fali.Add(Hakam);
		}
		else if (Hakam.name[0] == 'k')
		{
			AllLobbyPlayers[HighestIndex].Kali.Add(Hakam);
		}
		else
		{
			AllLobbyPlayers[HighestIndex].Lali.Add(Hakam);
		}

		// If the check for the trump suit in RunningPlayearId's hand fails, that seat's HakamUttar
		// list is emptied.
		var CheckHakamInTheUttor = CheckAnyPlayerContainsAnyCard(Hakam.name[0], RunningPlayearId);
		if (!CheckHakamInTheUttor)
		{
			AllLobbyPlayers[RunningPlayearId].HakamUttar.Clear();
		}

		// MonoBehaviour.Invoke finds AddHakamCard by its string name one second later, so renaming
		// the method breaks this call without a compile error.
		Invoke("AddHakamCard", 1f);
	}

	public void AddHakamCard()
	{
		// Only when the local seat is HighestIndex are its cards re-sorted and laid out again.
		if (PlayerIndex == HighestIndex)
		{
			SortCardOfLobbyPlayers(PlayerIndex);
			SetPositionOfAllCards();
		}
	}

	public void GoBack()
	{
		// It disconnects from Photon before loading the MainCanvas scene asynchronously.
		PhotonNetwork.Disconnect();
		SceneManager.LoadSceneAsync("MainCanvas");
	}

	public void ClickOnExitScreen()
	{
		ButtonSoundPlay();
		// BackButtonEvent swaps between this method and CLickOnDissableExitScreen, so the back
		// button toggles the exit popup.
		BackButtonEvent = CLickOnDissableExitScreen;
		PopScreenDisable.gameObject.SetActive(true);
		ExitPanel.GetComponent<Animator>().enabled = true;
		ExitPanel.GetComponent<Animator>().Play("PopExitScreen", -1, 0f);
	}

	public void CLickOnDissableExitScreen()
	{
		BackButtonEvent = ClickOnExitScreen;
		PopScreenDisable.gameObject.SetActive(false);
		ExitPanel.GetComponent<Animator>().Play("PopScreenDisable", -1, 0f);
	}

	public void ClickonExitLobby()
	{
		// With the Ads preference at 0, which is also the default when it is unset, an
		// interstitial is shown; otherwise the method does nothing.
		if (PlayerPrefs.GetInt("Ads", 0) == 0)
		{
			GoogleMobileAdsDemoScript.instance.ShowInterstitial(7);
		}
	}

	public void ClickOnInforMationScreen()
	{
		BackButtonEvent = ClickOnInforMationScreenDisable;
		ButtonSoundPlay();
		// With ads on, the banner and interstitial are shown and the info-screen animation is not
		// played here; only with ads off is the screen opened directly and the exit popup closed.
		if (PlayerPrefs.GetInt("Ads", 0) == 0)
		{
			if (GoogleMobileAdsDemoScript.instance.BannerAds_flag)
			{
				GoogleMobileAdsDemoScript.instance.ShowBannerAds();
			}
			GoogleMobileAdsDemoScript.instance.ShowInterstitial(1);
		}
		else
		{
			InforMationScreen.GetComponent<Animator>().enabled = true;
			InforMationScreen.GetComponent<Animator>().Play("InfoScreenEnable", -1, 0f);
			ExitPanel.GetComponent<Animator>().Play("PopScreenDisable", -1, 0f);
			PopScreenDisable.gameObject.SetActive(false);
		}
	}

	public void ClickOnInforMationScreenDisable()
	{
		BackButtonEvent = ClickOnExitScreen;
		ButtonSoundPlay();
		if (PlayerPrefs.GetInt("Ads", 0) == 0)
		{
			if (GoogleMobileAdsDemoScript.instance.BannerAds_flag)
			{
				GoogleMobileAdsDemoScript.instance.HideBannerAds();
			}
		}
		InforMationScreen.GetComponent<Animator>().enabled = true;
		InforMationScreen.GetComponent<Animator>().Play("InfoScreenDisable", -1, 0f);
	}

	public void ClickOnSoundButton()
	{
		// ButtonClick plays only when sound is switched back on; both branches store the new value
		// under PlayerPrefs "Sound".
		if (Sound == 1)
		{
			Sound = 0;
			SoundSwitch.GetComponent<Animator>().enabled = true;
			SoundSwitch.GetComponent<Animator>().Play("SoundSwitchOff", -1, 0f);
			PlayerPrefs.SetInt("Sound", Sound);
		}
		else
		{
			ButtonClick.Play();
			Sound = 1;
			SoundSwitch.GetComponent<Animator>().enabled = true;
			SoundSwitch.GetComponent<Animator>().Play("SoundSwitchOn", -1, 0f);
			PlayerPrefs.SetInt("Sound", Sound);
		}
	}

	public void ClickOnVibrateButton()
	{
		ButtonSoundPlay();

		// Unlike the sound toggle, the click plays before the switch in both directions; the new
		// value is stored under PlayerPrefs "Vibrate".
		if (Vibrate == 1)
		{
			Vibrate = 0;
			VibrationSwitch.GetComponent<Animator>().enabled = true;
			VibrationSwitch.GetComponent<Animator>().Play("SwitchOff", -1, 0f);
			PlayerPrefs.SetInt("Vibrate", Vibrate);
		}
		else
		{
			Vibrate = 1;
			VibrationSwitch.GetComponent<Animator>().enabled = true;
			VibrationSwitch.GetComponent<Animator>().Play("SwitchOn", -1, 0f);
			PlayerPrefs.SetInt("Vibrate", Vibrate);
		}
	}

	public void ClickOnContinue()
	{
		// PhotonTargets.All makes every client, the sender included, run ClickOnContinueButton.
		photonView.RPC("ClickOnContinueButton", PhotonTargets.All);
	}

}
