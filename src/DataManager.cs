/*
 * Copies six database assets assigned in the Inspector into static properties on Awake, so other
 * code can reach them through the class; ExecuteInEditMode lets this also run in the editor.
 */
using UnityEngine;
using Data;
using Mimenia;
using Mimenia.SDK;

[ExecuteInEditMode]
public class DataManager : MonoBehaviour {
	[SerializeField]
	private UnitDatabase _units;
	[SerializeField]
	private ItemDatabase _items;
	[SerializeField]
	private EntityDatabase _entities;
	[SerializeField]
	private TaskDatabase _tasks;
	[SerializeField]
	private QuestDatabase _quests;
	[SerializeField]
	private PlayerExperience _levelData;
	public static UnitDatabase units {
		get;
		private set;
	}
	public static ItemDatabase items {
		get;
		private set;
	}
	public static EntityDatabase entities {
		get;
		private set;
	}
	public static TaskDatabase tasks {
		get;
		private set;
	}
	public static QuestDatabase quests {
		get;
		private set;
	}
	public static PlayerExperience levelData {
		get;
		private set;
	}
	/// <summary>
	/// The static properties are null until an instance wakes, and each Awake overwrites them with
	/// that instance's fields.
	/// </summary>
	private void Awake () {
		units = _units;
		items = _items;
		entities = _entities;
		quests = _quests;
		levelData = _levelData;
		tasks = _tasks;
	}
}
