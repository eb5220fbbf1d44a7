/*
 * Stores one recorded match segment as a Unity asset: match key frames, an action list and a frame
 * list for each of 22 athletes (11 players, 11 opponents), plus ball frames, team frames and
 * skills. Init creates every list empty. AddAction and AddFrame then route each record by a
 * numeric id into the matching athlete list, appending in call order. GetActionListById and
 * GetFrameListById use the same id mapping to hand those lists back for reading, and GetName
 * builds a label from the first and last key frames.
 */
using UnityEngine;
using System.Collections.Generic;
using ActionLayer;

/// <summary>
/// As a ScriptableObject its public list fields are serialized by Unity, so a filled instance can
/// be saved as an asset and loaded back with its data.
/// </summary>
public class PlayerActionAndFrameHolder : ScriptableObject
{
    //比赛关键帧数据列表
    public List<MatchKeyFrame> matchKeyFrameList;
    //球员动作数据
    public List<Action> player1ActionList;
    /// <summary>
    /// The action lists are addressed by id: player1ActionList above is id 0 and each following
    /// list adds one, so player n is id n - 1.
    /// </summary>
    public List<Action> player2ActionList;
    public List<Action> player3ActionList;
    public List<Action> player4ActionList;
    public List<Action> player5ActionList;
    public List<Action> player6ActionList;
    public List<Action> player7ActionList;
    public List<Action> player8ActionList;
    public List<Action> player9ActionList;
    public List<Action> player10ActionList;
    public List<Action> player11ActionList;
    /// <summary>
    /// Opponent lists continue the numbering from 11, so opponent n is id n + 10 and
    /// opponent11ActionList is id 21.
    /// </summary>
    public List<Action> opponent1ActionList;
    public List<Action> opponent2ActionList;
    public List<Action> opponent3ActionList;
    public List<Action> opponent4ActionList;
    public List<Action> opponent5ActionList;
    public List<Action> opponent6ActionList;
    public List<Action> opponent7ActionList;
    public List<Action> opponent8ActionList;
    public List<Action> opponent9ActionList;
    public List<Action> opponent10ActionList;
    public List<Action> opponent11ActionList;

    //球员帧数据
    public List<Frame> player1FrameList;
    /// <summary>
    /// Frame lists use the same ids as the action lists, from player1FrameList at 0 to
    /// opponent11FrameList at 21.
    /// </summary>
    public List<Frame> player2FrameList;
    public List<Frame> player3FrameList;
    public List<Frame> player4FrameList;
    public List<Frame> player5FrameList;
    public List<Frame> player6FrameList;
    public List<Frame> player7FrameList;
    public List<Frame> player8FrameList;
    public List<Frame> player9FrameList;
    public List<Frame> player10FrameList;
    public List<Frame> player11FrameList;
    /// <summary>
    /// Opponent frame lists, like the opponent action lists, take ids 11 to 21.
    /// </summary>
    public List<Frame> opponent1FrameList;
    public List<Frame> opponent2FrameList;
    public List<Frame> opponent3FrameList;
    public List<Frame> opponent4FrameList;
    public List<Frame> opponent5FrameList;
    public List<Frame> opponent6FrameList;
    public List<Frame> opponent7FrameList;
    public List<Frame> opponent8FrameList;
    public List<Frame> opponent9FrameList;
    public List<Frame> opponent10FrameList;
    public List<Frame> opponent11FrameList;

    //球的帧数据
    public List<BallFrame> ballFrameList;
    //团队帧数据
    public List<TeamFrame> teamFrameList;

    //球员技能数据
    public List<AthleteSkill> skillList;

    //初始化,创建相关列表
    public void Init()
    {
        // Every list is replaced by a new empty one, so calling Init on a holder that already
        // holds a recording throws that data away.
        matchKeyFrameList = new List<MatchKeyFrame>();
        player1ActionList = new List<Action>();
        player2ActionList = new List<Action>();
        player3ActionList = new List<Action>();
        player4ActionList = new List<Action>();
        player5ActionList = new List<Action>();
        player6ActionList = new List<Action>();
        player7ActionList = new List<Action>();
        player8ActionList = new List<Action>();
        player9ActionList = new List<Action>();
        player10ActionList = new List<Action>();
        player11ActionList = new List<Action>();
        opponent1ActionList = new List<Action>();
        opponent2ActionList = new List<Action>();
        opponent3ActionList = new List<Action>();
        opponent4ActionList = new List<Action>();
        opponent5ActionList = new List<Action>();
        opponent6ActionList = new List<Action>();
        opponent7ActionList = new List<Action>();
        opponent8ActionList = new List<Action>();
        opponent9ActionList = new List<Action>();
        opponent10ActionList = new List<Action>();
        opponent11ActionList = new List<Action>();

        // Frame lists are created in the same player-then-opponent order as the action lists
        // above.
        player1FrameList = new List<Frame>();
        player2FrameList = new List<Frame>();
        player3FrameList = new List<Frame>();
        player4FrameList = new List<Frame>();
        player5FrameList = new List<Frame>();
        player6FrameList = new List<Frame>();
        player7FrameList = new List<Frame>();
        player8FrameList = new List<Frame>();
        player9FrameList = new List<Frame>();
        player10FrameList = new List<Frame>();
        player11FrameList = new List<Frame>();
        opponent1FrameList = new List<Frame>();
        opponent2FrameList = new List<Frame>();
        opponent3FrameList = new List<Frame>();
        opponent4FrameList = new List<Frame>();
        opponent5FrameList = new List<Frame>();
        opponent6FrameList = new List<Frame>();
        opponent7FrameList = new List<Frame>();
        opponent8FrameList = new List<Frame>();
        opponent9FrameList = new List<Frame>();
        opponent10FrameList = new List<Frame>();
        opponent11FrameList = new List<Frame>();

        // Ball, team and skill lists have no id routing; callers append to them directly.
        ballFrameList = new List<BallFrame>();
        teamFrameList = new List<TeamFrame>();
        skillList = new List<AthleteSkill>();
    }

    //根据transform name将其动作添加至相应动作列表
    public void AddAction(int id, Action action)
    {
        // Ids outside 0 to 21, such as -1 or 22, reach default and the action is dropped without
        // any error or log.
        switch (id)
        {
            // Each case appends, so a list keeps its actions in the order the AddAction calls
            // arrive.
            case 0: player1ActionList.Add(action); break;
            case 1: player2ActionList.Add(action); break;
            case 2: player3ActionList.Add(action); break;
            case 3: player4ActionList.Add(action); break;
            case 4: player5ActionList.Add(action); break;
            case 5: player6ActionList.Add(action); break;
            case 6: player7ActionList.Add(action); break;
            case 7: player8ActionList.Add(action); break;
            case 8: player9ActionList.Add(action); break;
            case 9: player10ActionList.Add(action); break;
            case 10: player11ActionList.Add(action); break;
            case 11: opponent1ActionList.Add(action); break;
            case 12: opponent2ActionList.Add(action); break;
            case 13: opponent3ActionList.Add(action); break;
            case 14: opponent4ActionList.Add(action); break;
            case 15: opponent5ActionList.Add(action); break;
            case 16: opponent6ActionList.Add(action); break;
            case 17: opponent7ActionList.Add(action); break;
            case 18: opponent8ActionList.Add(action); break;
            case 19: opponent9ActionList.Add(action); break;
            case 20: opponent10ActionList.Add(action); break;
            case 21: opponent11ActionList.Add(action); break;
            default: break;
        }
    }

    //根据transform name将其帧数据添加至相应帧列表
    public void AddFrame(int id, Frame frame)
    {
        // Same id mapping as AddAction; an out-of-range id drops the frame silently, so a wrong id
        // shows up later only as an empty or short list.
        switch (id)
        {
            case 0: player1FrameList.Add(frame); break;
            case 1: player2FrameList.Add(frame); break;
            case 2: player3FrameList.Add(frame); break;
            case 3: player4FrameList.Add(frame); break;
            case 4: player5FrameList.Add(frame); break;
            case 5: player6FrameList.Add(frame); break;
            case 6: player7FrameList.Add(frame); break;
            case 7: player8FrameList.Add(frame); break;
            case 8: player9FrameList.Add(frame); break;
            case 9: player10FrameList.Add(frame); break;
            case 10: player11FrameList.Add(frame); break;
            case 11: opponent1FrameList.Add(frame); break;
            case 12: opponent2FrameList.Add(frame); break;
            case 13: opponent3FrameList.Add(frame); break;
            case 14: opponent4FrameList.Add(frame); break;
            case 15: opponent5FrameList.Add(frame); break;
            case 16: opponent6FrameList.Add(frame); break;
            case 17: opponent7FrameList.Add(frame); break;
            case 18: opponent8FrameList.Add(frame); break;
            case 19: opponent9FrameList.Add(frame); break;
            case 20: opponent10FrameList.Add(frame); break;
            case 21: opponent11FrameList.Add(frame); break;
            default: break;
        }
    }

    //检测数据是否有效
    public string GetName()
    {
        // At least two key frames are needed for a label; with zero or one entry the result is the
        // string Invalid, so callers can test for that value.
        if (matchKeyFrameList.Count > 1)
        {
            // Only the first and last entries are used: a first Time of 12 and a last Time of 340
            // give [12] followed by the first event, a dash, then [340] and the last event, each
            // part formatted by its own ToString.
            return "[" + matchKeyFrameList[0].Time + "]" + matchKeyFrameList[0].MatchEvent + "-"
                + "[" + matchKeyFrameList[matchKeyFrameList.Count-1].Time + "]" + matchKeyFrameList[matchKeyFrameList.Count-1].MatchEvent;
        }
        else return "Invalid";
    }



    //根据ID获取对应的动作列表
    public List<Action> GetActionListById(int id)
    {
        // Returns the stored list itself rather than a copy, so adding to the result changes the
        // holder; ids outside 0 to 21 return null, which callers must check.
        switch (id)
        {
            case 0: return player1ActionList;//Player1
            case 1: return player2ActionList;//Player2
            case 2: return player3ActionList;//Player3
            case 3: return player4ActionList;//Player4
            case 4: return player5ActionList;//Player5
            case 5: return player6ActionList;//Player6
            case 6: return player7ActionList;//Player7
            case 7: return player8ActionList;//Player8
            case 8: return player9ActionList;//Player9
            case 9: return player10ActionList;//Player10
            case 10: return player11ActionList;//Player11
            case 11: return opponent1ActionList;//Oppone1
            case 12: return opponent2ActionList;//Oppone2
            case 13: return opponent3ActionList;//Oppone3
            case 14: return opponent4ActionList;//Oppone4
            case 15: return opponent5ActionList;//Oppone5
            case 16: return opponent6ActionList;//Oppone6
            case 17: return opponent7ActionList;//Oppone7
            case 18: return opponent8ActionList;//Oppone8
            case 19: return opponent9ActionList;//Oppone9
            case 20: return opponent10ActionList;//Oppone10
            case 21: return opponent11ActionList;//Oppone11
            // Null here means the id was unknown, not that the athlete has no actions; an athlete
            // with none gets an empty list after Init.
            default: return null;
        }
    }


    //根据ID获取对应的帧列表
    public List<Frame> GetFrameListById(int id)
    {
        // Mirror of GetActionListById for frames: same ids, the same live list returned, and null
        // for any id outside 0 to 21.
        switch (id)
        {
            case 0: return player1FrameList;//Player1
            case 1: return player2FrameList;//Player2
            case 2: return player3FrameList;//Player3
            case 3: return player4FrameList;//Player4
            case 4: return player5FrameList;//Player5
            case 5: return player6FrameList;//Player6
            case 6: return player7FrameList;//Player7
            case 7: return player8FrameList;//Player8
            case 8: return player9FrameList;//Player9
            case 9: return player10FrameList;//Player10
            case 10: return player11FrameList;//Player11
            case 11: return opponent1FrameList;//Oppone1
            case 12: return opponent2FrameList;//Oppone2
            case 13: return opponent3FrameList;//Oppone3
            case 14: return opponent4FrameList;//Oppone4
            case 15: return opponent5FrameList;//Oppone5
            case 16: return opponent6FrameList;//Oppone6
            case 17: return opponent7FrameList;//Oppone7
            case 18: return opponent8FrameList;//Oppone8
            case 19: return opponent9FrameList;//Oppone9
            case 20: return opponent10FrameList;//Oppone10
            case 21: return opponent11FrameList;//Oppone11
            default: return null;
        }
    }
}
