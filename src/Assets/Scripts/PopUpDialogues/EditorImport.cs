/*
 * Lists data packs from Firebase Storage by probing the folders datapacks/1, datapacks/2 and so on
 * for a Description.txt file, adding one ImportEntry per folder found. The coroutine waits frame
 * by frame on cloudResultsPending, which the callbacks clear, so probes run one at a time. A
 * folder whose probe fails ends the search through the static continueFileSearch flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Firebase;
using Firebase.Auth;
using Firebase.Storage;
using System.Threading.Tasks;

public class EditorImport : BasePanel {
	
	/// <summary>
	/// Static, so every instance shares it.
	/// </summary>
	public static bool continueFileSearch;
	
	public ScrollList dataSets;
	public ImportEntry entryPrefab;
	bool cloudResultsPending = false;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if(calledByManager)
        {
            StartCoroutine(PopulateDataSetList());
        }
    }

	IEnumerator PopulateDataSetList()
	{
		ClearEntries();
		DataManager.Instance.GetFirebaseStorage();
		
		StorageReference storageRef = DataManager.Instance.GetFirebaseRootStorageRef();
		if(DataManager.Instance.GetFirebaseAuth().CurrentUser != null && storageRef.Child("datapacks") != null)
		{
			continueFileSearch = true;
			// Numbering starts at 1 and must be contiguous: a gap ends the list at that point.
			int dataSetNum = 1;
			while(continueFileSearch)
			{
				DataManager.Instance.GetFirebaseStorage();
				StorageReference datasetRef = storageRef.Child("datapacks/" + dataSetNum.ToString() );
				if(datasetRef != null)
				{
					cloudResultsPending = true;
					DoesDataSetExist(datasetRef,new Callback<string,StorageReference>(DataSetExists),new Callback(DataSetDoesntExists),"Description.txt");
					// Yielding once per frame keeps the main thread running while the storage
					// requests complete.
					while(cloudResultsPending)
					{
						yield return null;
					}
					dataSetNum++;
				}
				else
				{
				
					continueFileSearch = false;	
				}
			}
		}
	}

	/// <summary>
	/// Existence is tested by requesting a download URL; on success the file's metadata is read and
	/// its custom description field is handed to FileExists together with the folder. The metadata
	/// continuation runs on the scheduler captured at call time, the caller's synchronization
	/// context.
	/// </summary>
	public void DoesDataSetExist(StorageReference dataSetRef, Callback<string,StorageReference> FileExists, Callback FileNotFound, string filename)
	{
		StorageReference saveGameRef = dataSetRef.Child(filename);
		TaskScheduler mainScheduler = TaskScheduler.FromCurrentSynchronizationContext();
		saveGameRef.GetDownloadUrlAsync().ContinueWith( (Task task) => {
			if(task.IsFaulted ||task.IsCanceled)
			{
				FileNotFound();
			}
			else
			{
				saveGameRef.GetMetadataAsync().ContinueWith( (Task<StorageMetadata> metaTask) => {
					if(metaTask.IsFaulted ||metaTask.IsCanceled)
					{
						FileNotFound();
					}
					else
					{
						StorageMetadata meta = metaTask.Result;
						FileExists(meta.GetCustomMetadata(DataManager.descriptionMetaName), dataSetRef);
					}
				}, mainScheduler);
			}
		});
	}

	public void DataSetExists(string description, StorageReference folderRef)
	{
		ImportEntry newImport = Instantiate(entryPrefab);
		if(newImport != null)
		{
			newImport.SetEntryInfo(description,folderRef,this);			
			dataSets.AddItem(newImport.gameObject);
		}
		// Clearing the flag lets the coroutine move on to the next number.
		cloudResultsPending = false;
	}

	public void DataSetDoesntExists()
	{
		continueFileSearch = false;
		cloudResultsPending = false;
	}

	void ClearEntries()
	{
		if(dataSets == null)
			return;
		dataSets.ClearList();
	}

	public void OnTestBtn()
	{
		DataSetExists("a test",null);
	}


}
