// Stand-in for Photon PUN classic's PhotonView and what comes with it (PhotonTargets, PunRPC, PhotonStream,
// PhotonMessageInfo, ViewSynchronization): view IDs, ownership, RPCs and the observed components.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }
public enum ViewSynchronization { Off, UnreliableOnChange }

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute { }

public class PhotonView : MonoBehaviour
{
    public int viewID;
    public ViewSynchronization synchronization;
    public List<Component> ObservedComponents = new List<Component>();
    [NonSerialized] internal int ownerId;

    // A scene view (owner 0) belongs to the master client.
    public PhotonPlayer owner => PhotonNetwork.Find(ownerId);
    public bool isMine => ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID;

    void Awake() { if (viewID == 0) viewID = PhotonNetwork.NewViewId(0); }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters) => PhotonNetwork.Rpc(this, methodName, target, parameters);
    public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters) => PhotonNetwork.Rpc(this, methodName, targetPlayer, parameters);
    /// <summary>
    /// Takes ownership at once; PUN instead asks the current owner, and the result depends on the
    /// view's ownership transfer option.
    /// </summary>
    public void RequestOwnership() => ownerId = PhotonNetwork.player.ID;
    public void TransferOwnership(int newOwnerId) => ownerId = newOwnerId;
}

/// <summary>
/// Empty in this stub, while PUN's carries the sender and the timestamp of the message.
/// </summary>
public struct PhotonMessageInfo { }

public class PhotonStream
{
    readonly List<object> data = new List<object>();
    int next;

    internal PhotonStream(bool write, params object[] values) { isWriting = write; data.AddRange(values); }

    public bool isWriting { get; }
    public bool isReading => !isWriting;
    public void SendNext(object obj) => data.Add(obj);
    public object ReceiveNext() => data[next++];
    public void Serialize<T>(ref T value)
    {
        if (isWriting) SendNext(value);
        else value = (T)ReceiveNext();
    }
}
