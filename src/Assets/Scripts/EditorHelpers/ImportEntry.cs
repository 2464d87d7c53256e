/*
 * Fetches a text description and up to three binary name tables from a cloud storage folder, and
 * applies the names to the in-memory players, clubs and competitions. SetEntryInfo stores the
 * folder and parent panel, then starts Setup, which downloads the description and then unlocks the
 * import button. OnImport starts DoImport, which handles the player, club and competition files in
 * that order: for each one it checks that the file exists, downloads it and parses it. The storage
 * callbacks talk to the coroutines only through the shared pending, query-result and binary
 * fields, which the coroutines poll once per frame. Because of this, only one request may be
 * outstanding at a time.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Storage;
using System.Text;
using System.Threading.Tasks;
using System;

// Manages the downloading from Firebase of the custom data for competition names
// and the player and club name information associated with them

public class ImportEntry : MonoBehaviour
{
    public Text description;
    /// <summary>
    /// Each file lookup in this class is made relative to this folder, so SetEntryInfo must set it
    /// before any download starts.
    /// </summary>
    public StorageReference folder;
    public Button importBtn;

    /// <summary>
    /// Set to true just before each request and cleared by whichever callback finishes it; a
    /// coroutine waits while this is true.
    /// </summary>
    private bool cloudDownLoadPending = false;
    /// <summary>
    /// Holds the result of the last existence check, written by CloudFileExists or
    /// CloudFileDoesntExist.
    /// </summary>
    private bool cloudqueryResults = false;
    /// <summary>
    /// Holds the bytes of the last download, or null if that download failed.
    /// </summary>
    private byte[] cloudBinary;
    private BasePanel parentPanel;

    // Entry is for Competition information, with the folder reference given as an argument
    public void SetEntryInfo( string infoDescription, StorageReference folderRef, BasePanel parent )
    {
        description.text = String.Empty;
        folder = folderRef;
        if( importBtn != null )
        {
            importBtn.interactable = false;
        }
        parentPanel = parent;
        // Setup leaves the button locked until the description request has ended, whether it
        // succeeded or not.
        StartCoroutine( Setup() );
    }

    IEnumerator Setup()
    {
        // Grab updated details for the entry info if there is any online
        cloudDownLoadPending = true;
        // On failure this uses CloudFileDoesntExist, which also clears the pending flag, so the
        // wait below still ends and the button is still enabled.
        FireBaseDownLoadFromCloud( DetailsDownloadComplete, CloudFileDoesntExist, "Description.txt" );
        while( cloudDownLoadPending == true )
        { yield return null; }

        importBtn.interactable = true;
    }

    // OnDownloadFinished delegate for FireBaseDownLoadFromCloud
    public void DetailsDownloadComplete( byte[] binaryData )
    {
        short descriptionLength = 0;
        string s;
        int readIndex = 0;
        // The description starts with a 2-byte length in the machine's byte order, followed by
        // that many UTF-8 bytes. For example, the bytes 03 00 41 42 43 give the length 3 and the
        // text "ABC". A length of zero or less gives an empty string.
        descriptionLength = BitConverter.ToInt16( binaryData, readIndex );
        readIndex += 2;
        if( descriptionLength > 0 )
        {
            s = Encoding.UTF8.GetString( binaryData, readIndex, descriptionLength );
            readIndex += descriptionLength;
        }
        else
        {
            s = String.Empty;
        }
        description.text = s;

        cloudDownLoadPending = false;
    }

    // Triggered by pressing import button for entry
    public void OnImport()
    {
        PanelManager.Instance.ShowImportingMessage();

        if( importBtn != null )
        {
            importBtn.interactable = false;
        }

        // The button stays locked for the whole import and is unlocked again only when a download
        // fails.
        StartCoroutine( DoImport() );
    }

    IEnumerator DoImport()
    {
        // First try and grab the players competition names
        cloudDownLoadPending = true;
        DoesCloudSaveExist( CloudFileExists, CloudFileDoesntExist, "PlayerNamesBinary.txt" );
        while( cloudDownLoadPending == true )
        { yield return null; }

        // A missing file is not an error: that stage is skipped and the import goes on to the next
        // file.
        if( cloudqueryResults == true )
        {
            cloudDownLoadPending = true;
            FireBaseDownLoadFromCloud( CloudDownloadComplete, CloudDownloadFailed, "PlayerNamesBinary.txt" );
            while( cloudDownLoadPending == true )
            { yield return null; }

            // When a download fails, the rest of the import is abandoned. Names already applied by
            // earlier stages stay changed.
            if( cloudBinary != null )
            {
                ImportPlayerNames( cloudBinary );
            }
            else
            {
                PanelManager.Instance.DismissProcessingMessage();
                if( importBtn != null )
                { importBtn.interactable = true; }
                yield break;
            }
        }

        // Now try and grab the club competition names
        cloudDownLoadPending = true;
        DoesCloudSaveExist( CloudFileExists, CloudFileDoesntExist, "ClubNamesBinary.txt" );
        while( cloudDownLoadPending == true )
        { yield return null; }

        if( cloudqueryResults == true )
        {
            cloudDownLoadPending = true;
            FireBaseDownLoadFromCloud( CloudDownloadComplete, CloudDownloadFailed, "ClubNamesBinary.txt" );
            while( cloudDownLoadPending == true )
            { yield return null; }

            if( cloudBinary != null )
            {
                ImportClubNames( cloudBinary );
            }
            else
            {
                PanelManager.Instance.DismissProcessingMessage();
                if( importBtn != null )
                { importBtn.interactable = true; }
                yield break;
            }
        }

        // Now finally the competition names
        cloudDownLoadPending = true;
        DoesCloudSaveExist( CloudFileExists, CloudFileDoesntExist, "CompetitionNamesBinary.txt" );
        while( cloudDownLoadPending == true )
        { yield return null; }
       
        if( cloudqueryResults == true )
        {
            cloudDownLoadPending = true;
            FireBaseDownLoadFromCloud( CloudDownloadComplete, CloudDownloadFailed, "CompetitionNamesBinary.txt" );
            while( cloudDownLoadPending == true )
            { yield return null; }

            if( cloudBinary != null )
            {
                ImportCompetitionNames( cloudBinary );
            }
            else
            {
                PanelManager.Instance.DismissProcessingMessage();
                if( importBtn != null )
                { importBtn.interactable = true; }
                yield break;
            }
        }

        // This point is reached only after every file that was present has downloaded and been
        // applied.
        PanelManager.Instance.DismissProcessingMessage();
        if( parentPanel != null )
        {
            parentPanel.GoToLastPanel();
        }

        // EditorMain reads this flag the next time the manager brings it in, passes it to the
        // table display and then clears it.
        EditorMain.competitionNamesChanged = true;

    }

    // Checks if there is a file in the folder chosen in the editor window, which matches the filename
    // supplied. Has two seperate callbacks for either result
    public void DoesCloudSaveExist( Callback SaveExists, Callback SaveNotFound, string filename )
    {
        // A file counts as present only if both the download-URL request and the metadata request
        // complete without fault or cancellation. If either fails, SaveNotFound is called instead.
        StorageReference file = folder.Child(filename);
        file.GetDownloadUrlAsync().ContinueWith( (Task<Uri> task) =>
        {
            if (task.IsFaulted || task.IsCanceled) {
                // No File there
                SaveNotFound();
            }
            else 
            {
                file.GetMetadataAsync().ContinueWith( (Task<StorageMetadata> metaTask) =>
                {
                    if( metaTask.IsFaulted || metaTask.IsCanceled )
                    {
                        SaveNotFound();
                    }
                    else
                    {
                        StorageMetadata file_Metadata = metaTask.Result;
                        SaveExists();
                    }
                });
            }
        });

    }

    // Downloads the file specified by the supplied filename as a binary bytes and returns it to the OnDownloadFinished
    // delegate
    public void FireBaseDownLoadFromCloud( Callback<byte[]> OnDownloadFinished, Callback OnDownloadFailed, string filename )
    {
        // The size limit is 5 × 1,048,576 = 5,242,880 bytes. A larger file makes the task fail and
        // goes to the failure callback.
        folder.Child(filename).GetBytesAsync((1 << 20) * 5).ContinueWith((Task<byte[]> task) => {
            if (task.IsFaulted || task.IsCanceled) {
                Debug.Log(task.Exception.ToString());
                if( OnDownloadFailed != null )
                { OnDownloadFailed(); }
            }
            else {
                // Finished downloading.
                byte[] downloadData = task.Result;
                Debug.Log("Finished downloading!");

                if( OnDownloadFinished != null )
                { OnDownloadFinished( downloadData ); }
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
    }

    public void CloudFileExists()
    {
        cloudDownLoadPending = false;
        cloudqueryResults = true;
    }

    public void CloudFileDoesntExist()
    {
        cloudDownLoadPending = false;
        cloudqueryResults = false;
    }

    public void CloudDownloadComplete( byte[] binaryData )
    {
        cloudDownLoadPending = false;
        cloudBinary = binaryData;
    }

    public void CloudDownloadFailed()
    {
        cloudDownLoadPending = false;
        cloudBinary = null;
    }

    public void ImportPlayerNames( byte[] playerData )
    {
        if( playerData != null )
        {
            int nextIndex = 0;
            int pid;
            string pname;

            // Each call reads one record at nextIndex and returns the index where the next record
            // starts, so the loop ends when the data is used up. IDs with no matching player are
            // ignored. If an ID appears twice, the later name wins.
            while( nextIndex < playerData.Length )
            {
                nextIndex = Player.DeserializeName( playerData, nextIndex, out pid, out pname );
                Player p = DataManager.Instance.Players.Find( (Player tp) => { return tp._pID == pid; } );
                if( p != null )
                {
                    p.PlayerName = pname;
                }
            }
        }
    }

    public void ImportClubNames( byte[] clubData )
    {
        if( clubData != null )
        {
            int nextIndex = 0;
            int cid;
            string cname;

            while( nextIndex < clubData.Length )
            {
                // Records are handled the same way as player names: each club is matched by
                // ClubID, and unknown IDs are skipped.
                nextIndex = Club.DeserializeName( clubData, nextIndex, out cid, out cname );
                Club c = DataManager.Instance.Clubs.Find( (Club club ) => { return club.ClubID == cid; } );
                if( c != null )
                {
                    c.ClubName = cname;
                }
            }
        }
    }

    public void ImportCompetitionNames( byte[] competitionData )
    {
        if( competitionData != null )
        {
            int nextIndex = 0;
            while( nextIndex < competitionData.Length )
            {
                // This method does nothing with the data except move through the records; each
                // call starts at nextIndex and returns the offset of the next record.
                nextIndex = CompetitionManager.DeserializeCompetitionName( competitionData, nextIndex );
            }
        }
    }
}
