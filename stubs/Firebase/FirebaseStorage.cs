// Stand-in for Firebase Storage (Firebase.Storage): a small working replacement keeping the files and their custom metadata in a local folder
// (environment variable FIREBASE_STORAGE_PATH, else "cloud" beside Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Storage
{
    public sealed class FirebaseStorage
    {
        static FirebaseStorage s_defaultInstance;

        public static FirebaseStorage DefaultInstance
        {
            get
            {
                if (s_defaultInstance == null)
                {
                    s_defaultInstance = new FirebaseStorage();
                }
                return s_defaultInstance;
            }
        }

        public StorageReference RootReference
        {
            get { return new StorageReference(this, string.Empty); }
        }

        // The local folder that holds the files.
        internal string LocalFolder
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("FIREBASE_STORAGE_PATH");
                if (string.IsNullOrEmpty(root))
                {
                    string persistent = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    root = Path.Combine(Path.GetDirectoryName(persistent) ?? persistent, "cloud");
                }
                return root;
            }
        }
    }

    public sealed class StorageReference
    {
        // custom metadata of a file lives in this folder, at the file's own path
        const string MetadataFolder = ".metadata";

        internal FirebaseStorage Storage { get; private set; }
        public string Path { get; private set; }

        internal StorageReference(FirebaseStorage storage, string path)
        {
            Storage = storage;
            Path = path;
        }

        public StorageReference Child(string pathString)
        {
            List<string> parts = new List<string>();
            foreach (string part in (Path + "/" + pathString).Split('/'))
            {
                if (part.Length > 0)
                {
                    parts.Add(part);
                }
            }
            return new StorageReference(Storage, string.Join("/", parts));
        }

        /// <summary>
        /// This stub writes the bytes to a file in the local folder instead of uploading them. The
        /// returned metadata holds only the custom metadata.
        /// </summary>
        public Task<StorageMetadata> PutBytesAsync(byte[] bytes, MetadataChange customMetadata = null)
        {
            return Run(() =>
            {
                string file = LocalFile;
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
                File.WriteAllBytes(file, bytes);
                WriteCustomMetadata(customMetadata == null || customMetadata.CustomMetadata == null ? new Dictionary<string, string>() : new Dictionary<string, string>(customMetadata.CustomMetadata));
                return ReadMetadata();
            });
        }

        /// <summary>
        /// This stub reads the local file at once instead of downloading it.
        /// </summary>
        public Task<byte[]> GetBytesAsync(long maxDownloadSizeBytes)
        {
            return Run(() =>
            {
                FileInfo info = ExistingFile();
                if (info.Length > maxDownloadSizeBytes)
                {
                    throw new StorageException(StorageException.ErrorUnknown, 0, "The file is larger than the maximum download size (" + maxDownloadSizeBytes + " bytes).");
                }
                return File.ReadAllBytes(info.FullName);
            });
        }

        /// <summary>
        /// The result is a file URI for the local file, not an HTTPS download URL as in Firebase.
        /// </summary>
        public Task<Uri> GetDownloadUrlAsync()
        {
            return Run(() => new Uri(ExistingFile().FullName));
        }

        public Task<StorageMetadata> GetMetadataAsync()
        {
            return Run(() =>
            {
                ExistingFile();
                return ReadMetadata();
            });
        }

        public Task DeleteAsync()
        {
            return Run(() =>
            {
                FileInfo info = ExistingFile();
                info.Delete();
                if (File.Exists(MetadataFile))
                {
                    File.Delete(MetadataFile);
                }
                return true;
            });
        }

        string LocalFile
        {
            get { return System.IO.Path.Combine(Storage.LocalFolder, Path.Replace('/', System.IO.Path.DirectorySeparatorChar)); }
        }

        string MetadataFile
        {
            get { return System.IO.Path.Combine(Storage.LocalFolder, MetadataFolder, Path.Replace('/', System.IO.Path.DirectorySeparatorChar) + ".json"); }
        }

        FileInfo ExistingFile()
        {
            FileInfo info = new FileInfo(LocalFile);
            if (Path.Length == 0 || !info.Exists)
            {
                throw new StorageException(StorageException.ErrorObjectNotFound, 404, "Object does not exist at location: " + Path);
            }
            return info;
        }

        StorageMetadata ReadMetadata()
        {
            return new StorageMetadata(ReadCustomMetadata());
        }

        Dictionary<string, string> ReadCustomMetadata()
        {
            if (!File.Exists(MetadataFile))
            {
                return new Dictionary<string, string>();
            }
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(MetadataFile)) ?? new Dictionary<string, string>();
        }

        void WriteCustomMetadata(Dictionary<string, string> metadata)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(MetadataFile));
            File.WriteAllText(MetadataFile, JsonSerializer.Serialize(metadata));
        }

        // Runs the operation now and hands back its task: completed with the result, or faulted with the StorageException.
        static Task<T> Run<T>(Func<T> operation)
        {
            try
            {
                return Task.FromResult(operation());
            }
            catch (StorageException e)
            {
                return Task.FromException<T>(e);
            }
            catch (IOException e)
            {
                return Task.FromException<T>(new StorageException(StorageException.ErrorUnknown, 0, e.Message));
            }
        }
    }

    /// <summary>
    /// This stub holds only the custom metadata: unlike Firebase's StorageMetadata it has no name,
    /// size, content type or times.
    /// </summary>
    public sealed class StorageMetadata
    {
        readonly Dictionary<string, string> _customMetadata;

        internal StorageMetadata(Dictionary<string, string> customMetadata)
        {
            _customMetadata = customMetadata;
        }

        // null when the file has no such key
        public string GetCustomMetadata(string key)
        {
            string value;
            return _customMetadata.TryGetValue(key, out value) ? value : null;
        }
    }

    public class MetadataChange
    {
        public IDictionary<string, string> CustomMetadata { get; set; }
    }

    public sealed class StorageException : Exception
    {
        public const int ErrorUnknown = -13000;
        public const int ErrorObjectNotFound = -13010;

        public int ErrorCode { get; private set; }
        public int HttpResultCode { get; private set; }

        internal StorageException(int errorCode, int httpResultCode, string message) : base(message)
        {
            ErrorCode = errorCode;
            HttpResultCode = httpResultCode;
        }
    }
}
