using UnityEngine;
using Microsoft.Data.Sqlite;

/// <summary>
/// Saved progress: one row per level with its stars and score, in levels.db under the persistent
/// data path.
/// </summary>
public class dbAccess : MonoBehaviour {

	SqliteConnection connection;

	// Opens the database, creating the file and its table the first time.
	public void OpenDB ()
	{
		connection = new SqliteConnection ("Data Source=" + Application.persistentDataPath + "/levels.db");
		connection.Open ();
		SqliteCommand command = connection.CreateCommand ();
		command.CommandText = "CREATE TABLE IF NOT EXISTS levels (level INTEGER PRIMARY KEY, stars INTEGER, score INTEGER)";
		command.ExecuteNonQuery ();
	}

	// An earlier row of the same level is replaced.
	public void updateLevelStatus (int level, int stars, int score)
	{
		SqliteCommand command = connection.CreateCommand ();
		command.CommandText = "INSERT OR REPLACE INTO levels (level, stars, score) VALUES ($level, $stars, $score)";
		command.Parameters.AddWithValue ("$level", level);
		command.Parameters.AddWithValue ("$stars", stars);
		command.Parameters.AddWithValue ("$score", score);
		command.ExecuteNonQuery ();
	}

	// Both are 0 when the level has no row yet.
	public void getLevelStatus (int level, out int stars, out int score)
	{
		stars = 0;
		score = 0;
		SqliteCommand command = connection.CreateCommand ();
		command.CommandText = "SELECT stars, score FROM levels WHERE level = $level";
		command.Parameters.AddWithValue ("$level", level);
		using (SqliteDataReader reader = command.ExecuteReader ()) {
			if (reader.Read ()) {
				stars = reader.GetInt32 (0);
				score = reader.GetInt32 (1);
			}
		}
	}

	public void CloseDB ()
	{
		connection.Close ();
	}
}
