/*
 * Delegate signatures for invalid keys, binding learning passes, leaderboard responses and
 * per-entry input enumeration.
 */
using UnityEngine;

public delegate void BindingInvalidKey(KeyCode key);

public delegate bool BindingLearningPass(LearningPassDescriptor pass, InputEntry binding);

public delegate void LBReponseCallback(LeaderBoardResponse lbr);

public delegate void keyEnumerationDelegate(string id, InputEntry entry);
