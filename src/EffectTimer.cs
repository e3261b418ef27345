using UnityEngine;using System; using System.Collections;
public class EffectTimer:MonoBehaviour,IEffectTimer
{float RecoverTm;Transform Sender;bool IsChild;
/// <summary>
/// Deactivates the object straight away, so the effect stays hidden until the caller activates it.
/// </summary>
public void SetRecoverTime(Transform sender,float recoverTm,bool isChild)
{gameObject.SetActive(false);RecoverTm=recoverTm;Sender=sender;IsChild=isChild;}
public void SetTime(float time){RecoverTm=time;}
public bool GetIsChild(){return IsChild;}
/// <summary>
/// DoTime runs RecoverTm seconds later; a second call before then adds another pending invocation, but the first DoTime to run cancels it.
/// </summary>
public void CallRecoverEffect(){Invoke("DoTime",RecoverTm);}
/// <summary>
/// Hides the effect and moves it back to the sender's position so the next use starts there.
/// </summary>
void DoTime(){gameObject.SetActive(false);gameObject.transform.position=Sender.transform.position;CancelInvoke("DoTime");}}
