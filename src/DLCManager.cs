/*
 * Front for DLC ownership that forwards every call to a back end chosen in Init: the Steam one
 * when SteamManager is initialized, otherwise the PC one. Init must run before the other methods,
 * because they call the back end. The back end's returnFromStore is relayed through this class's
 * own event.
 */
using System;
using System.Collections.Generic;

public class DLCManager : Singleton<DLCManager> {

  private IDLCManager _backEnd;

  public event Action returnFromStore;

  public List<string> ownedDLC { get; private set; } = new List<string>();

  // The back end is chosen here, so Steam must be started before Init for the Steam store.
  public void Init() {

    if ( SteamManager.Initialized == true ) {

      _backEnd = new SteamDLCManager();

    } else {

      _backEnd = new PCDLCManager();

    }

    _backEnd.returnFromStore += _HandleReturnFromStore;
    _backEnd.Init();

  }

  public void AddDLCMapping( string name, object id ) {

    _backEnd.AddDLCMapping( name, id );

  }

  public List<string> CheckDLC() {

    // Each check replaces the cached list rather than merging into it.
    ownedDLC = _backEnd.CheckDLC();

    return ownedDLC;

  }

  public void OpenStore() {

    _backEnd.OpenStore();

  }

  private void _OnReturnFromStore() {

    if ( returnFromStore != null ) {

      returnFromStore();

    }

  }

  private void _HandleReturnFromStore() {

    _OnReturnFromStore();

  }

}
