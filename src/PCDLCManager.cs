/*
 * Implements IDLCManager without any store connection. CheckDLC reports codes only when the debug
 * unlock setting is on. OpenStore shows a connection-problem popup in place of a store, and the
 * popup is released when it closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PCDLCManager : IDLCManager {

  // ******************** VARIABLE DECLARATION ********************

  private MessagePopup _messagePopup;
  private Dictionary<string, string> _dlcMapping = new Dictionary<string, string>();

  public event System.Action returnFromStore;

  // ******************** CONSTRUCTOR ********************

  public PCDLCManager() {

  }

  // ******************** MONOBEHAVIOUR ********************

  // ******************** PUBLIC METHODS ********************

  public void Init() {

    // Nothing to see here

  }

  public void Cleanup() {

    // Nothing to see here

  }

  public void AddDLCMapping( string name, object id ) {

    // Only string ids are stored; an id of any other type is ignored without error. Dictionary.Add
    // throws if the same name is added twice.
    if ( id is string == true ) {

      _dlcMapping.Add( name, ( string ) id );

    }

  }

  public List<string> CheckDLC() {

    List<string> dlcList = new List<string>();

    // With the debug flag off, the list is returned empty.
    if ( Settings.debug.unlockDLC == true ) {

      dlcList.Add( "TRICKYTOWERSPK01" );
      dlcList.Add( "TRICKYTOWERSBS01" );
      dlcList.Add( "TRICKYTOWERSBS02" );
      dlcList.Add( "TRICKYTOWERSBS03" );
      dlcList.Add( "TRICKYTOWERSBS04" );

    }

    return dlcList;

  }

  public void OpenStore() {

    _messagePopup = new MessagePopup( LanguageManager.Gets( "POPUP_CONNECTION_PROBLEM_TITLE" ), LanguageManager.Gets( "POPUP_CONNECTION_PROBLEM_MESSAGE" ), false );
    // Closing the popup runs _CleanupMessagePopup, which detaches this handler, cleans up the
    // popup and clears the field.
    _messagePopup.close += _HandleMessagePopupClosed;
    _messagePopup.Open();

  }

  // ******************** PRIVATE METHODS ********************

  private void _OnReturnFromStore() {

    if ( returnFromStore != null ) {

      returnFromStore();

    }

  }

  private void _CleanupMessagePopup() {

    if ( _messagePopup != null ) {

      _messagePopup.close -= _HandleMessagePopupClosed;
      _messagePopup.Cleanup();
      _messagePopup = null;

    }

  }

  // ******************** EVENT HANDLING ********************

  private void _HandleMessagePopupClosed( BasePopup obj ) {

    _CleanupMessagePopup();

  }

}
