/*
 * Keeps one AudioItem per EnumDataDef.AUDIO value in AudioDic, each on its own GameObject under
 * the sender given at registration. The other methods look the type up there first and do nothing,
 * or return false, when RegisterAudio has not run for it.
 */
using System.Collections.Generic;using UnityEngine;using System;
public class AudioManager : SingletonNoMono<AudioManager>
{ Dictionary<EnumDataDef.AUDIO,AudioItem>AudioDic=new Dictionary<EnumDataDef.AUDIO,AudioItem>();
/// <summary>
/// A type already in AudioDic is ignored, so the first registration's sender, loop and playOnAwake
/// settings stay, and the clip is loaded from Resources at Audio/&lt;enum name&gt;.
/// </summary>
public void RegisterAudio(EnumDataDef.AUDIO audioType,Transform sender,bool loop=false,bool isPlayOnAwake=false)
{if(!AudioDic.ContainsKey(audioType)){GameObject audioGo=new GameObject(string.Format("Audio_{0}",audioType.ToString()));
audioGo.transform.parent=sender;audioGo.transform.position=sender.transform.position;
AudioSource audio=audioGo.AddComponent<AudioSource>();
AudioItem audioItem=audioGo.AddComponent<AudioItem>();audioItem.InitAudio(audioType,audio);
audio.clip=(AudioClip)Resources.Load(string.Format("Audio/{0}",audioType.ToString()),typeof(AudioClip));
audio.loop=loop;audio.playOnAwake=isPlayOnAwake;if(isPlayOnAwake){audio.Play();}AudioDic.Add(audioType,audioItem);}}
public void PlayAudio(EnumDataDef.AUDIO audioType)
{var switchFlag=DataCenter.Instance.PlayerData.SetSystemFlag;
// Green, Dark and PrimaryMenu need bit 1 (value 2) of SetSystemFlag and every other type needs bit
// 2 (value 4), so with a flag of 2 Green plays but any other type returns here.
if(audioType==EnumDataDef.AUDIO.Green||audioType==EnumDataDef.AUDIO.Dark||audioType==EnumDataDef.AUDIO.PrimaryMenu)
{if((switchFlag&(1<<1))<1){return;}}else{if((switchFlag&(1<<2))<1){return;}}
if(AudioDic.ContainsKey(audioType)){AudioItem audioItem=AudioDic[audioType];audioItem.PlayAudio();}}
public void StopAudio(EnumDataDef.AUDIO audioType){if(AudioDic.ContainsKey(audioType)){AudioDic[audioType].StopAudio();}}
public bool IsHasAudio(EnumDataDef.AUDIO audioType){return AudioDic.ContainsKey(audioType);}
public bool IsAudioPlaying(EnumDataDef.AUDIO audioType)
{bool isPlaying=false;if(AudioDic.ContainsKey(audioType)){AudioItem audioItem=AudioDic[audioType];AudioSource audioSource=audioItem.GetCurAudio();
if(null!=audioSource){isPlaying=audioSource.isPlaying;}}return isPlaying;}
public void RemoveAudio(EnumDataDef.AUDIO audioType)
{if(AudioDic.ContainsKey(audioType)){GameObject.Destroy(AudioDic[audioType].GetCurAudioTrans().gameObject);AudioDic.Remove(audioType);}}
public void ClearAllAudio()
{if(null!=AudioDic){foreach(KeyValuePair<EnumDataDef.AUDIO,AudioItem>entry in AudioDic)
{GameObject.Destroy(entry.Value.GetCurAudioTrans().gameObject);}AudioDic.Clear();}}}
