/*
 * Schedules enemy waves in phases. Parallel arrays indexed by painIndex hold, for each phase, the
 * number of waves, the gap between waves, and which of spawners A, B and C fire. They also hold
 * three bot counts, three bot speeds and the time between bots. When a wave fires, each chosen
 * spawner gets its setter messages before SpawnWave, so the settings apply to that wave. Every
 * array must be at least as long as painLengthInWaves, since all are read at the same index.
 */
using UnityEngine;

[System.Serializable]
public class MasterSpawner : MonoBehaviour {

    public GameObject SpawnerA;
    public GameObject SpawnerB;
    public GameObject SpawnerC;
    public int painIndex = 0;
    /// <summary>
    /// Countdown in seconds to the next wave; Start replaces this starting value.
    /// </summary>
    public float timeTilWave = 200f;
    public int[] painLengthInWaves;
    public int[] painWaveSeperation;
    public bool[] painIsSpawnA;
    public bool[] painIsSpawnB;
    public bool[] painIsSpawnC;
    public int[] numBots0;
    public int[] numBots1;
    public int[] numBots2;
    public float[] botSpeed0;
    public float[] botSpeed1;
    public float[] botSpeed2;
    public float[] botTimeApart;

	public void Start () {
		// With the tutorial setting at 0, the first wave comes after 45 s; otherwise it comes
		// after 360 s.
		if(PlayerPrefs.GetInt ("tutEnabled") == 0) {
			timeTilWave = 45f;
		}else{
            timeTilWave = 360f;    
        }
	}
	
	// Update is called once per frame
	public void Update () {
        // Once the countdown ends, each frame either launches a wave or moves to the next phase,
        // until the last phase has no waves left.
        // After a phase change the timer is still below zero, so the next phase's first wave fires
        // one frame later. Example: 2 waves at 30 s spacing give waves at 0 s and 30 s, and the
        // next phase starts at about 60 s.
        if (timeTilWave<0){
            if (painLengthInWaves[painIndex] > 0)
            {
                
                // A phase can fire on several paths at once, and each path gets the same counts
                // and speeds.
                if (painIsSpawnA[painIndex])
                {
                    print("Spawning Wave on A Path");
                    SpawnerA.SendMessage("SetNumBots0", numBots0[painIndex]);
                    SpawnerA.SendMessage("SetNumBots1", numBots1[painIndex]);
                    SpawnerA.SendMessage("SetNumBots2", numBots2[painIndex]);
                    SpawnerA.SendMessage("SetbotSpeed0", botSpeed0[painIndex]);
                    SpawnerA.SendMessage("SetbotSpeed1", botSpeed1[painIndex]);
                    SpawnerA.SendMessage("SetbotSpeed2", botSpeed2[painIndex]);
                    SpawnerA.SendMessage("SetBetweenBots", botTimeApart[painIndex]);
                    SpawnerA.SendMessage("SpawnWave");
                }
                if (painIsSpawnB[painIndex])
                {
                    print("Spawning Wave on A Path");
                    SpawnerB.SendMessage("SetNumBots0", numBots0[painIndex]);
                    SpawnerB.SendMessage("SetNumBots1", numBots1[painIndex]);
                    SpawnerB.SendMessage("SetNumBots2", numBots2[painIndex]);
                    SpawnerB.SendMessage("SetbotSpeed0", botSpeed0[painIndex]);
                    SpawnerB.SendMessage("SetbotSpeed1", botSpeed1[painIndex]);
                    SpawnerB.SendMessage("SetbotSpeed2", botSpeed2[painIndex]);
                    SpawnerB.SendMessage("SetBetweenBots", botTimeApart[painIndex]);
                    SpawnerB.SendMessage("SpawnWave");
                }
                if (painIsSpawnC[painIndex])
                {
                    print("Spawning Wave on A Path");
                    SpawnerC.SendMessage("SetNumBots0", numBots0[painIndex]);
                    SpawnerC.SendMessage("SetNumBots1", numBots1[painIndex]);
                    SpawnerC.SendMessage("SetNumBots2", numBots2[painIndex]);
                    SpawnerC.SendMessage("SetbotSpeed0", botSpeed0[painIndex]);
                    SpawnerC.SendMessage("SetbotSpeed1", botSpeed1[painIndex]);
                    SpawnerC.SendMessage("SetbotSpeed2", botSpeed2[painIndex]);
                    SpawnerC.SendMessage("SetBetweenBots", botTimeApart[painIndex]); 
                    SpawnerC.SendMessage("SpawnWave");
                }
                // Decrements the serialized array in place, so each phase's count is used up
                // during play and ends at zero.
                painLengthInWaves[painIndex] = painLengthInWaves[painIndex]-1;
                // The countdown restarts from this value. With a value of 0, one frame still
                // passes before the next wave fires.
                timeTilWave=painWaveSeperation[painIndex];
            }
            else if (painIndex < painLengthInWaves.Length - 1)
            {
                // Advances only while a later phase exists. After the last phase runs out,
                // painIndex stays put and no more waves spawn.
                painIndex++;
            }
        }
        else
        {
            timeTilWave=timeTilWave-Time.deltaTime;

        }
	
    }
}
