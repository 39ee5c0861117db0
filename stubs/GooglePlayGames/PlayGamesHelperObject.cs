// Stand-in for Google Play Games: runs the service's answers on the game thread a moment later, as the network would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GooglePlayGames
{
	internal class PlayGamesHelperObject : MonoBehaviour
	{
		const float answerDelay = 0.5f;
		static PlayGamesHelperObject instance;
		readonly List<KeyValuePair<float, Action>> answers = new List<KeyValuePair<float, Action>>();
		float clock;

		public static void RunLater(Action answer)
		{
			if (instance == null)
				instance = new GameObject("PlayGamesHelperObject").AddComponent<PlayGamesHelperObject>();
			instance.answers.Add(new KeyValuePair<float, Action>(instance.clock + answerDelay, answer));
		}

		void Update()
		{
			clock += Time.unscaledDeltaTime;
			foreach (var due in answers.Where(a => a.Key <= clock).ToList())
			{
				answers.Remove(due);
				due.Value();
			}
		}
	}
}
