/*
 * Implements IDLCManager on top of Steamworks. Init registers a game-overlay callback, but only
 * when Steam is initialized. Each overlay activation reruns the DLC check through DLCManager and
 * then raises returnFromStore. CheckDLC walks Steam's DLC list and reports the mapped name of each
 * subscribed DLC. OpenStore opens the store page in the overlay after checking the connection and
 * the overlay, and shows a popup if the overlay is off.
 */
using UnityEngine;
using System.Collections.Generic;
using Steamworks;

public class SteamDLCManager : IDLCManager {

  // ******************** VARIABLE DECLARATION ********************

  private MessagePopup _messagePopup;

  /// <summary>
  /// Holds the registration returned by Callback.Create. It stays null if Init runs while Steam is
  /// not initialized.
  /// </summary>
  private Callback<GameOverlayActivated_t> _gameOverlayActivated;

  private Dictionary<string, uint> _dlcMapping = new Dictionary<string, uint>();

  public event System.Action returnFromStore;

  // ******************** CONSTRUCTOR ********************

  public SteamDLCManager() {

  }

  // ******************** MONOBEHAVIOUR ********************

  // ******************** PUBLIC METHODS ********************

  public void Init() {

    if ( SteamManager.Initialized == true ) {

      _gameOverlayActivated = Callback<GameOverlayActivated_t>.Create( _HandleGameOverlayActivated );

    }

  }

  public void Cleanup() {

    // Nothing to see here

  }

  public void AddDLCMapping( string name, object id ) {

    // A negative or too-large id throws OverflowException, and a non-numeric string throws
    // FormatException. A repeated name throws from Dictionary.Add.
    _dlcMapping.Add( name, System.Convert.ToUInt32( id ) );

  }

  public List<string> CheckDLC() {

    List<string> dlcList = new List<string>();

    if ( Settings.debug.unlockDLC == true ) {

      // In debug mode only one code is reported and Steam is not queried.
      dlcList.Add( "TRICKYTOWERSPK01" );

    } else {

      int dlcCount = SteamApps.GetDLCCount();

      for ( int i = 0; i < dlcCount; i++ ) {

        AppId_t appId;
        appId = new AppId_t();

        bool available = false;

        string name = null;

        int nameBufferSize = 1000;

        if ( SteamApps.BGetDLCDataByIndex( i, out appId, out available, out name, nameBufferSize ) == true ) {

          bool isSubscribed = SteamApps.BIsSubscribedApp( appId );

          if ( isSubscribed == true ) {

            // Each mapping whose id equals the subscribed app id adds its name, so two names
            // mapped to one id both appear. A subscribed DLC with no mapping adds nothing.
            foreach ( KeyValuePair<string, uint> entry in _dlcMapping ) {

              if ( entry.Value == appId.m_AppId ) {

                dlcList.Add( entry.Key );

              }

            }

          }

        }

      }

    }

    return dlcList;

  }

  public void OpenStore() {

    // Returns without opening anything when the connection check fails.
    if ( ConnectionUtil.CheckConnectionAvailable() == false ) {

      return;

    }

    if ( SteamUtils.IsOverlayEnabled() == false ) {

      _messagePopup = new MessagePopup( LanguageManager.Gets( "POPUP_ERROR_STEAM_OVERLAY_AVAILABLE_TITLE" ), LanguageManager.Gets( "POPUP_ERROR_STEAM_OVERLAY_AVAILABLE_MESSAGE" ), false );
      _messagePopup.close += _HandleMessagePopupClosed;
      _messagePopup.Open();

      return;

    }

    SteamFriends.ActivateGameOverlayToWebPage( "http://store.steampowered.com/dlc/437920/" );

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

  private void _HandleGameOverlayActivated( GameOverlayActivated_t param ) {

    // The DLC check runs before returnFromStore is raised, so listeners are notified only after
    // the check has run.
    DLCManager.instance.CheckDLC();
    _OnReturnFromStore();

  }

}
