/*
 * Contract for a DLC store back end that DLCManager forwards its calls to.
 */
using System;
using System.Collections.Generic;

public interface IDLCManager {

  event Action returnFromStore;

  void Init();

  void Cleanup();

  void AddDLCMapping( string name, object id );

  List<string> CheckDLC();

  void OpenStore();

}
