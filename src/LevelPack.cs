/*
 * ScriptableObject asset that stores a serialized list of levels.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelPack : ScriptableObject
{
    public List<Level> Levels = new List<Level>();
}
