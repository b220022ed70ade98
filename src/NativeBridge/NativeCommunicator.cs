/*
 * Bridges the game to Android Java code through JNI, and adds a slideshow that cross-fades
 * textures, plus byte tables that supply the strings and numeric constants used throughout.
 * NativeCommunicator's constructor resolves a Java helper object and the current activity once,
 * turns both into global references and caches every method ID. Each later call that reaches Java
 * attaches the calling thread, marshals its arguments, invokes one cached method and frees the
 * local references it created. StringTable and ConstantTable each load an embedded resource in
 * their static constructors through ResourceDecoder, then serve values by byte offset.
 * ImageSlideshow loads textures on demand and preloads neighbours once a transition finishes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace NativeBridge
{
    using TS = global::A.TS;
    using TB = global::A.TB;
    using US = global::A.US;
    using XS = global::A.XS;
    /// <summary>
    /// Holds global references to a Java helper object and to the current activity, plus cached
    /// method IDs. The constructor must finish before any other member is used, since every call
    /// reads those fields. Methods looked up on the second Java class are invoked on
    /// currentActivity; all others are invoked on nativeCommunicator.
    /// </summary>
    public sealed class NativeCommunicator
    {
        /// <summary>
        /// Global reference to the helper object built in the constructor. A global reference stays
        /// valid across JNI frames and threads, unlike the local reference that NewObject returns.
        /// </summary>
        private nint nativeCommunicator;
        /// <summary>
        /// Global reference to the activity read from a static field; it is the receiver for the
        /// message-app calls.
        /// </summary>
        private nint currentActivity;

        /// <summary>
        /// Method IDs are resolved once in the constructor and reused on every call; a zero here
        /// means the lookup failed and GetMethodId logged it.
        /// </summary>
        private int action1MethodId;
        private int action2MethodId;
        private int action3MethodId;
        private int action4MethodId;
        private int sendTextsMethodId;
        private int action5MethodId;
        private int action6MethodId;
        private int setRotationMethodId;
        private int getRotationMethodId;
        private int notificationStateMethodId;
        private int alertMethodId;
        private int debugMethodId;
        private int nativeString1MethodId;
        private int nativeString2MethodId;
        private int metadataMethodId;
        private int action7MethodId;
        private int action8MethodId;
        private int sliderTypeMethodId;
        private int galleryImageMethodId;
        private int action9MethodId;
        private int rateUrlMethodId;
        private int action10MethodId;
        private int uniqueIdentifierMethodId;
        private int persistenceMethodId;
        private int pathMethodId;
        private int action11MethodId;
        private int action12MethodId;
        private int action14MethodId;
        private int action13MethodId;
        private int action15MethodId;
        private int showNotificationMethodId;
        private int textNotificationMethodId;
        private int pulsationMethodId;
        private int secondaryPulsationMethodId;
        private int alertMessageMethodId;
        private int startMessageServiceMethodId;
        private int messageCountMethodId;
        private int messageTextMethodId;
        private int appActiveMethodId;
        private int simpleSoundMethodId;
        private int vibrationPatternMethodId;

        /// <summary>
        /// Last values sent to the activity. The three Set methods compare against them and skip
        /// the JNI call when nothing changed.
        /// </summary>
        protected bool lastAppActive = false;
        protected int lastMessageCount = ConstantTable.GetInt32(488);
        protected string lastMessageText = string.Empty;

        /// <summary>
        /// Order matters here: the activity must be read before NewObject because it is the
        /// helper's constructor argument, and the global references must be taken while the local
        /// ones are still valid.
        /// </summary>
        public NativeCommunicator()
        {
            // Every public method repeats this attach step, so each can be called from a thread
            // other than the one that built the object.
            JavaVM.AttachCurrentThread();

            nint unityPlayerClassID = JNI.FindClass(StringTable.Get(2944));
            // Reads a static field of the first class; the field name and its type signature both
            // come from the string table.
            int currentActivityID = JNI.GetStaticFieldID(unityPlayerClassID, StringTable.Get(3005), StringTable.Get(3036));
            nint currentActivityObj = JNI.GetStaticObjectField(unityPlayerClassID, currentActivityID);

            nint nativeCommunicatorClassID = JNI.FindClass(StringTable.Get(3081));
            // Looks up a constructor of the helper class and creates the helper with the activity
            // as its single argument.
            int nativeCommunicatorCID = JNI.GetMethodID(nativeCommunicatorClassID, StringTable.Get(3170), StringTable.Get(3183));
            nint nativeCommunicatorObj = JNI.NewObject(nativeCommunicatorClassID,
                                                                             nativeCommunicatorCID, currentActivityObj);

            // Second class. Its method IDs are later invoked on currentActivity rather than on the
            // helper object.
            nint nativeMessageAppCommunicatorClassID = JNI.FindClass(StringTable.Get(3234));

            nativeCommunicator = JNI.NewGlobalRef(nativeCommunicatorObj);
            currentActivity = JNI.NewGlobalRef(currentActivityObj);

            // Many lookups reuse the same signature offset, so editing that one table entry
            // changes the expected signature of every method that shares it.
            action1MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3349), StringTable.Get(3372));
            action2MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3379), StringTable.Get(3372));
            action3MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3400), StringTable.Get(3372));
            action4MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3429), StringTable.Get(3372));
            sendTextsMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3456), StringTable.Get(3495));
            action5MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3540), StringTable.Get(3372));
            action6MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3585), StringTable.Get(3372));
            sliderTypeMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3632), StringTable.Get(3667));
            getRotationMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3676), StringTable.Get(3723));
            getRotationMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3676), StringTable.Get(3723));
            setRotationMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3730), StringTable.Get(3667));
            notificationStateMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3783), StringTable.Get(3826));
            alertMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3869), StringTable.Get(3898));
            debugMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3941), StringTable.Get(3898));
            nativeString1MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(3962), StringTable.Get(3995));
            nativeString2MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4036), StringTable.Get(3995));
            metadataMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4077), StringTable.Get(4108));
            action7MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4185), StringTable.Get(3372));
            action8MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4218), StringTable.Get(3372));
            galleryImageMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4255), StringTable.Get(3995));
            action9MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4306), StringTable.Get(3372));
            rateUrlMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4357), StringTable.Get(3898));
            action10MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4378), StringTable.Get(3372));
            uniqueIdentifierMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4415), StringTable.Get(3995));
            persistenceMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4450), StringTable.Get(4507));
            pathMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4620), StringTable.Get(3898));
            action11MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4669), StringTable.Get(3372));
            action12MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4708), StringTable.Get(3372));
            action14MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4745), StringTable.Get(3372));
            action13MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4802), StringTable.Get(3372));
            action15MethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4857), StringTable.Get(3372));
            showNotificationMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4910), StringTable.Get(4947));
            textNotificationMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(4962), StringTable.Get(4989));
            pulsationMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(5038), StringTable.Get(5081));
            secondaryPulsationMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(5092), StringTable.Get(5081));
            alertMessageMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(5137), StringTable.Get(3898));

            // These four IDs come from the second class and are used only with currentActivity as
            // the receiver.
            startMessageServiceMethodId = GetMethodId(nativeMessageAppCommunicatorClassID, StringTable.Get(5160), StringTable.Get(3372));
            messageCountMethodId = GetMethodId(nativeMessageAppCommunicatorClassID, StringTable.Get(5199), StringTable.Get(3667));
            messageTextMethodId = GetMethodId(nativeMessageAppCommunicatorClassID, StringTable.Get(5232), StringTable.Get(3898));
            appActiveMethodId = GetMethodId(nativeMessageAppCommunicatorClassID, StringTable.Get(5261), StringTable.Get(5318));

            simpleSoundMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(5327), StringTable.Get(3826));
            vibrationPatternMethodId = GetMethodId(nativeCommunicatorClassID, StringTable.Get(5368), StringTable.Get(3826));
        }

        /// <summary>
        /// Wraps JNI.GetMethodID and logs an error naming the method when the ID is zero. It still
        /// returns that zero, so construction goes on and the field simply holds zero.
        /// </summary>
        protected int GetMethodId(nint classId, string methodName, string signature)
        {
            int methodId = JNI.GetMethodID(classId, methodName, signature);
            if (methodId == 0)
            {
                UnityEngine.Debug.LogError(StringTable.Get(2337) + methodName + StringTable.Get(2400));
            }
            return methodId;
        }

        // Natives
        public void RunAction1()
        {
            // Each RunAction method follows this shape: attach the thread, then make a void call
            // with no arguments on the helper object.
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action1MethodId);
        }

        public void RunAction2()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action2MethodId);
        }

        public void RunAction3()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action3MethodId);
        }

        public void RunAction4()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action4MethodId);
        }

        /// <summary>
        /// Joins nine values from the shared text store into one string, in a fixed order, using
        /// the table separator that GetNotificationState also splits on. For values a to i the
        /// result is a+sep+b+...+sep+i, and an empty value leaves two separators side by side.
        /// Reordering the fields changes what the receiving method finds at each position.
        /// </summary>
        public void SendTexts(Game game, int canvasId)
        {
            JavaVM.AttachCurrentThread();
            XS c = game.SharedState.Texts;
            string mHeader = c.A(StringTable.Get(2423));
            string mType = c.A(StringTable.Get(2448));
            string mTitle = c.A(StringTable.Get(2483));
            string mMessage = c.A(StringTable.Get(2526));
            string mOk = c.A(StringTable.Get(2573));
            string mFail = c.A(StringTable.Get(2628));
            string mShareOnFacebook = c.A(StringTable.Get(2663));
            string mShareURL = c.A(StringTable.Get(2706));
            string mInviteURL = c.A(StringTable.Get(2735));
            string separatorPipe = StringTable.Get(2211);
            string message = mHeader + separatorPipe + mType + separatorPipe + mTitle + separatorPipe + mMessage + separatorPipe + mOk + separatorPipe + mFail + separatorPipe + mShareOnFacebook + separatorPipe + mShareURL + separatorPipe + mInviteURL;
            // The canvas ID crosses JNI as a pointer-sized value built from the int.
            nint canvasPtr = new System.IntPtr(canvasId);
            nint messagePtr = AndroidJNI.NewStringUTF(message);
            JNI.CallVoidMethod(nativeCommunicator, sendTextsMethodId, canvasPtr, messagePtr);
            // Deleting the local reference right after the call keeps the JNI local reference
            // table from growing when this runs repeatedly on an attached thread.
            AndroidJNI.DeleteLocalRef(messagePtr);
            AndroidJNI.DeleteLocalRef(canvasPtr);
        }

        public void RunAction5()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action5MethodId);
        }

        public void RunAction6()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action6MethodId);
        }

        public void RunAction7()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action7MethodId);
        }

        public void RunAction8()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action8MethodId);
        }

        /// <summary>
        /// Integer arguments are handed to JNI as pointer-sized values built from the int, and that
        /// value is deleted after the call like the other arguments.
        /// </summary>
        public void SetSliderType(int sliderType)
        {
            JavaVM.AttachCurrentThread();
            nint nSliderType = new System.IntPtr(sliderType);
            JNI.CallVoidMethod(nativeCommunicator, sliderTypeMethodId, nSliderType);
            AndroidJNI.DeleteLocalRef(nSliderType);
        }

        public void SetRotationX(int rotationX)
        {
            JavaVM.AttachCurrentThread();
            nint nRotationX = new System.IntPtr(rotationX);
            JNI.CallVoidMethod(nativeCommunicator, setRotationMethodId, nRotationX);
            AndroidJNI.DeleteLocalRef(nRotationX);
        }

        /// <summary>
        /// Returns the Java int directly; no references are created, so there is nothing to free.
        /// </summary>
        public int GetRotationX()
        {
            JavaVM.AttachCurrentThread();
            int nRotationX = JNI.CallIntMethod(nativeCommunicator, getRotationMethodId);
            return nRotationX;
        }

        public void ShowAlert(string message)
        {
            JavaVM.AttachCurrentThread();
            nint alertMessage = AndroidJNI.NewStringUTF(message);
            JNI.CallVoidMethod(nativeCommunicator, alertMethodId, alertMessage);
            AndroidJNI.DeleteLocalRef(alertMessage);
        }

        public void SendDebugMessage(string message)
        {
            JavaVM.AttachCurrentThread();
            nint debugMessage = AndroidJNI.NewStringUTF(message);
            JNI.CallVoidMethod(nativeCommunicator, debugMethodId, debugMessage);
            AndroidJNI.DeleteLocalRef(debugMessage);
        }

        /// <summary>
        /// All string getters share this sequence. The call returns a Java string local reference,
        /// and GetStringUTFChars exposes its bytes, with a table constant as its second argument.
        /// Marshal then copies the bytes into a managed string, and only after that are the chars
        /// released and the reference deleted. Releasing before the copy would leave the managed
        /// side reading released memory.
        /// </summary>
        public string GetNativeString1()
        {
            JavaVM.AttachCurrentThread();
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, nativeString1MethodId);
            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr, ConstantTable.GetInt32(364));
            //marshal char array to c# string
            string path = Marshal.PtrToStringAnsi(patharrPtr);
            // Release must pair with GetStringUTFChars, on the same string and the same pointer.
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return path;
        }

        public string GetNativeString2()
        {
            JavaVM.AttachCurrentThread();
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, nativeString2MethodId);
            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr, ConstantTable.GetInt32(368));
            //marshal char array to c# string
            string path = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return path;
        }

        /// <summary>
        /// The key's local reference is freed as soon as the call returns, since only the returned
        /// string is needed afterwards.
        /// </summary>
        public string GetMetadata(string key)
        {
            JavaVM.AttachCurrentThread();
            nint keyPtr = AndroidJNI.NewStringUTF(key);
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, metadataMethodId,
                                                   keyPtr);
            AndroidJNI.DeleteLocalRef(keyPtr);
            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr, ConstantTable.GetInt32(372));
            //marshal char array to c# string
            string path = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return path;
        }

        /// <summary>
        /// Gets one delimited string from Java and turns it into a NotificationState. The loop
        /// reads key and value entries at positions computed from table constants and adds them to
        /// a dictionary. All ten named keys must be present, keys must not repeat, and Id and Code
        /// must parse as integers. Otherwise KeyNotFoundException, ArgumentException or
        /// FormatException is thrown.
        /// </summary>
        public NotificationState GetNotificationState(int notificationID)
        {
            JavaVM.AttachCurrentThread();

            nint idPtr = new System.IntPtr(notificationID);
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, notificationStateMethodId, idPtr);
            AndroidJNI.DeleteLocalRef(idPtr);

            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr,
                                                    ConstantTable.GetInt32(376));
            //marshal char array to c# string
            string json = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            Dictionary<string, string> jsonParsed = new Dictionary<string, string>();
            // StringSplitOptions.None keeps empty entries, so an empty value still occupies its
            // slot and later positions stay aligned.
            string[] jsonArray = json.Split(new string[] { StringTable.Get(2211) }, System.StringSplitOptions.None);

            int jsonArrayLength = jsonArray.Length;
            // The bound uses integer division, which truncates, so leftover entries at the end
            // that do not fill a whole step are never read.
            for (int nI = ConstantTable.GetInt32(392); nI < jsonArray.Length / ConstantTable.GetInt32(412); nI += ConstantTable.GetInt32(408)) {
                string keyStr = jsonArray[nI * ConstantTable.GetInt32(396)];
                string valStr = jsonArray[nI * ConstantTable.GetInt32(400) + ConstantTable.GetInt32(404)];

                jsonParsed.Add(keyStr, valStr);
            }

            NotificationState retVal = new NotificationState();
            retVal.Id = int.Parse(jsonParsed[StringTable.Get(2772)]);
            retVal.Value1 = jsonParsed[StringTable.Get(2785)];
            retVal.Value2 = jsonParsed[StringTable.Get(2798)];
            retVal.Value3 = jsonParsed[StringTable.Get(2819)];
            retVal.Value4 = jsonParsed[StringTable.Get(2828)];
            retVal.Value5 = jsonParsed[StringTable.Get(2851)];
            retVal.Code = int.Parse(jsonParsed[StringTable.Get(2866)]);
            retVal.Value6 = jsonParsed[StringTable.Get(2901)];
            retVal.Value7 = jsonParsed[StringTable.Get(2910)];
            retVal.Value8 = jsonParsed[StringTable.Get(2921)];

            return retVal;
        }

        /// <summary>
        /// Same call-and-copy sequence as the other string getters, with the ID passed as an
        /// argument. The text is returned as received and is not parsed.
        /// </summary>
        public string GetSimpleSound(int renderingID)
        {
            JavaVM.AttachCurrentThread();

            nint idPtr = new System.IntPtr(renderingID);
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, simpleSoundMethodId, idPtr);
            AndroidJNI.DeleteLocalRef(idPtr);

            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr,
                                                    ConstantTable.GetInt32(416));
            //marshal char array to c# string
            string json = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return json;
        }

        /// <summary>
        /// Same sequence as GetSimpleSound, using a different Java method; the result is returned
        /// unparsed.
        /// </summary>
        public string GetVibrationPattern(int renderingID)
        {
            JavaVM.AttachCurrentThread();

            nint idPtr = new System.IntPtr(renderingID);
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, vibrationPatternMethodId, idPtr);
            AndroidJNI.DeleteLocalRef(idPtr);

            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr,
                                                    ConstantTable.GetInt32(420));
            //marshal char array to c# string
            string json = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return json;
        }

        /// <summary>
        /// Takes no arguments; the returned Java string is copied and freed exactly as in the other
        /// getters.
        /// </summary>
        public string GetGalleryImagePath()
        {
            JavaVM.AttachCurrentThread();
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, galleryImageMethodId);
            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr,
                                                    ConstantTable.GetInt32(424));
            //marshal char array to c# string
            string path = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return path;
        }

        public void RunAction9()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action9MethodId);
        }

        public void OpenRateUrl(string url)
        {
            JavaVM.AttachCurrentThread();
            nint rateURL = AndroidJNI.NewStringUTF(url);
            JNI.CallVoidMethod(nativeCommunicator, rateUrlMethodId, rateURL);
            AndroidJNI.DeleteLocalRef(rateURL);
        }

        public void RunAction10()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action10MethodId);
        }

        /// <summary>
        /// Takes no arguments and returns the copied string; each call asks Java again and nothing
        /// is cached on this side.
        /// </summary>
        public string GetUniqueIdentifier()
        {
            JavaVM.AttachCurrentThread();
            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, uniqueIdentifierMethodId);
            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr,
                                                    ConstantTable.GetInt32(428));
            // marshal char array to c# string
            string path = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return path;
        }

        /// <summary>
        /// Both argument references are deleted right after the call, in reverse order of creation,
        /// before the returned string is read.
        /// </summary>
        public string GetFromPersistence(string filename, string key)
        {
            JavaVM.AttachCurrentThread();

            nint filenamePtr = AndroidJNI.NewStringUTF(filename);
            nint keyPtr = AndroidJNI.NewStringUTF(key);

            nint objPathPtr = JNI.CallObjectMethod(nativeCommunicator, persistenceMethodId, filenamePtr, keyPtr);
            AndroidJNI.DeleteLocalRef(keyPtr);
            AndroidJNI.DeleteLocalRef(filenamePtr);

            // convert java string to char array
            nint patharrPtr = JNI.GetStringUTFChars(objPathPtr,
                                                    ConstantTable.GetInt32(432));
            // marshal char array to c# string
            string path = Marshal.PtrToStringAnsi(patharrPtr);
            JNI.ReleaseStringUTFChars(objPathPtr, patharrPtr);
            AndroidJNI.DeleteLocalRef(objPathPtr);

            return path;
        }

        public void SendPath(string path)
        {
            JavaVM.AttachCurrentThread();
            nint pathPtr = AndroidJNI.NewStringUTF(path);
            JNI.CallVoidMethod(nativeCommunicator, pathMethodId, pathPtr);
            AndroidJNI.DeleteLocalRef(pathPtr);
        }

        public void RunAction11()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action11MethodId);
        }

        public void RunAction12()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action12MethodId);
        }

        public void RunAction13()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action13MethodId);
        }

        public void RunAction14()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action14MethodId);
        }

        public void RunAction15()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(nativeCommunicator, action15MethodId);
        }

        /// <summary>
        /// Each boolean is sent as one of two integers taken from table constants. All four local
        /// references are deleted after the call, in reverse order of creation.
        /// </summary>
        public void ShowNotification(int notificationID, int renderingID, bool improtant, bool showInNotificationsList)
        {
            JavaVM.AttachCurrentThread();

            nint idPtr = new System.IntPtr(notificationID);
            nint idRenderingPtr = new System.IntPtr(renderingID);
            nint improtantPtr = new System.IntPtr(improtant
                                                      ? ConstantTable.GetInt32(436)
                                                      : ConstantTable.GetInt32(440));
            nint showInNotificationsListPtr = new System.IntPtr(showInNotificationsList ? ConstantTable.GetInt32(444) : ConstantTable.GetInt32(448));
            JNI.CallVoidMethod(nativeCommunicator, showNotificationMethodId, idPtr, idRenderingPtr, improtantPtr, showInNotificationsListPtr);

            AndroidJNI.DeleteLocalRef(showInNotificationsListPtr);
            AndroidJNI.DeleteLocalRef(improtantPtr);
            AndroidJNI.DeleteLocalRef(idRenderingPtr);
            AndroidJNI.DeleteLocalRef(idPtr);
        }

        /// <summary>
        /// textSize is multiplied by a table factor and rounded to the nearest integer before
        /// crossing JNI. Java therefore receives a whole number, and sizes that round to the same
        /// value cannot be told apart on the Java side.
        /// </summary>
        public void ShowTextNotification(string text, float textSize, int color, bool is_improtant)
        {
            JavaVM.AttachCurrentThread();

            int convertedTextSize = UnityEngine.Mathf.RoundToInt(textSize * ConstantTable.GetSingle(452));

            nint textPtr = AndroidJNI.NewStringUTF(text);
            nint textSizePtr = new System.IntPtr(convertedTextSize);
            nint colorPtr = new System.IntPtr(color);
            nint improtantPtr = new System.IntPtr(is_improtant
                                                      ? ConstantTable.GetInt32(456)
                                                      : ConstantTable.GetInt32(460));
            JNI.CallVoidMethod(nativeCommunicator, textNotificationMethodId, textPtr, textSizePtr, colorPtr, improtantPtr);

            AndroidJNI.DeleteLocalRef(improtantPtr);
            AndroidJNI.DeleteLocalRef(colorPtr);
            AndroidJNI.DeleteLocalRef(textSizePtr);
            AndroidJNI.DeleteLocalRef(textPtr);
        }

        /// <summary>
        /// Sends the ID and a flag mapped to one of two table integers. SetSecondaryPulsation does
        /// the same through a separate Java method.
        /// </summary>
        public void SetPulsation(int notificationID, bool imporant)
        {
            JavaVM.AttachCurrentThread();

            nint idPtr = new System.IntPtr(notificationID);
            nint pulsationPtr = new System.IntPtr(imporant ? ConstantTable.GetInt32(464) : ConstantTable.GetInt32(468));
            JNI.CallVoidMethod(nativeCommunicator, pulsationMethodId, idPtr, pulsationPtr);

            AndroidJNI.DeleteLocalRef(pulsationPtr);
            AndroidJNI.DeleteLocalRef(idPtr);
        }

        public void SetSecondaryPulsation(int notificationID, bool imporant)
        {
            JavaVM.AttachCurrentThread();

            nint idPtr = new System.IntPtr(notificationID);
            nint pulsationPtr = new System.IntPtr(imporant ? ConstantTable.GetInt32(472) : ConstantTable.GetInt32(476));
            JNI.CallVoidMethod(nativeCommunicator, secondaryPulsationMethodId, idPtr, pulsationPtr);

            AndroidJNI.DeleteLocalRef(pulsationPtr);
            AndroidJNI.DeleteLocalRef(idPtr);
        }

        public void SendAlertMessage(string alertMessage)
        {
            JavaVM.AttachCurrentThread();
            nint messagePtr = AndroidJNI.NewStringUTF(alertMessage);
            JNI.CallVoidMethod(nativeCommunicator, alertMessageMethodId, messagePtr);
            AndroidJNI.DeleteLocalRef(messagePtr);
        }

        /// <summary>
        /// Invoked on the activity, not the helper object, because its method ID came from the
        /// second class.
        /// </summary>
        public void StartMessageAppService()
        {
            JavaVM.AttachCurrentThread();
            JNI.CallVoidMethod(currentActivity, startMessageServiceMethodId);
        }

        /// <summary>
        /// Skips the call when count equals the last value sent. The field starts from a table
        /// constant, so a first call with that same value sends nothing. The cache is updated
        /// before the JNI call.
        /// </summary>
        public void SetMessageCount(int count)
        {
            if (lastMessageCount == count) { return; }

            lastMessageCount = count;
            JavaVM.AttachCurrentThread();
            nint countPtr = new System.IntPtr(count);
            JNI.CallVoidMethod(currentActivity, messageCountMethodId, countPtr);
            AndroidJNI.DeleteLocalRef(countPtr);
        }

        /// <summary>
        /// Compares with Equals, so a null message throws NullReferenceException before anything is
        /// sent. The stored text starts as string.Empty, so an initial empty message is skipped.
        /// </summary>
        public void SetMessageText(string message)
        {
            if (message.Equals(lastMessageText)) { return; }

            lastMessageText = message;
            JavaVM.AttachCurrentThread();
            nint messagePtr = AndroidJNI.NewStringUTF(message);
            JNI.CallVoidMethod(currentActivity, messageTextMethodId, messagePtr);
            AndroidJNI.DeleteLocalRef(messagePtr);
        }

        /// <summary>
        /// lastAppActive starts false, so a first call with false sends nothing; true is then sent
        /// as one table integer and false as another.
        /// </summary>
        public void SetAppActive(bool isActive)
        {
            if (lastAppActive == isActive) { return; }

            lastAppActive = isActive;
            JavaVM.AttachCurrentThread();
            nint isAppActive = new System.IntPtr(isActive ? ConstantTable.GetInt32(480) : ConstantTable.GetInt32(484));
            JNI.CallVoidMethod(currentActivity, appActiveMethodId, isAppActive);
            AndroidJNI.DeleteLocalRef(isAppActive);
        }
    }

    /// <summary>
    /// Plain holder filled field by field in GetNotificationState. Id and Code are parsed integers;
    /// the other fields are the raw strings stored under their keys.
    /// </summary>
    public sealed class NotificationState
    {
        public int Id;
        public string Value1;
        public string Value2;
        public string Value3;
        public string Value4;
        public string Value5;
        public int Code;
        public string Value6;
        public string Value7;
        public string Value8;
    }

    /// <summary>
    /// Serves numbers from one byte table, loaded from an embedded resource the first time any
    /// member is touched. Each getter reads at a byte offset, not an element index, so a four-byte
    /// int at offset n occupies bytes n to n+3. BitConverter uses the machine's byte order and
    /// throws if the value would run past the end of the table.
    /// </summary>
    internal sealed class ConstantTable
    {
        /// <summary>
        /// The static constructor runs once, before the type is first used. If the named resource
        /// is absent, GetManifestResourceStream returns null and the read throws, which surfaces as
        /// TypeInitializationException on every later use.
        /// </summary>
        internal static byte[] table; static ConstantTable()
        {
            if (table == null)
            {
                // The resource name is stored base64-encoded and is decoded to UTF-8 text before
                // the lookup.
                string chunkName = "QXNzZW1ibHktQ1NoYXJwJQ==";
                byte[] data = System.Convert.FromBase64String(chunkName);
                chunkName = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);

                System.IO.Stream resStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(chunkName);
                table = ResourceDecoder.Read(97L, resStream);
            }
        }

        public ConstantTable() { }

        internal static int GetInt32(
        int offset)
        {
            return System.BitConverter.ToInt32(table, offset);
        }

        internal static long GetInt64(int offset)
        {
            return System.BitConverter.ToInt64(table, offset);
        }

        /// <summary>
        /// Short aliases that forward to GetInt32 and GetSingle without changing the offset.
        /// </summary>
        internal static int Int(int offset) { return GetInt32(offset); }

        internal static float Float(int offset) { return GetSingle(offset); }

        internal static float GetSingle(int offset)
        {
            return System.BitConverter.ToSingle(table, offset);
        }

        internal static double GetDouble(int offset)
        {
            return System.BitConverter.ToDouble(table, offset);
        }

        /// <summary>
        /// Reads a length prefix at offset and copies that many bytes into destination, starting at
        /// index 0. The prefix is one, two or four bytes, chosen by its top bits. A prefix starting
        /// 0 holds the length itself (0 to 127). One starting 10, plus one more byte, holds 14
        /// bits. One starting 11, plus three more bytes, holds 30 bits. For bytes 0x81 0x2C the
        /// length is (0x01 &lt;&lt; 8) | 0x2C = 300, and copying starts two bytes later. A length
        /// below one copies nothing.
        /// </summary>
        internal static void CopyBlock(System.Array
        destination, int offset)
        {
            int textLength = 0;
            if ((table[offset] & 0x80) == 0)
            {
                textLength = table[offset]; ++offset;
            }
            else if ((table[offset] & 0x40) == 0)
            {
                textLength = (table[offset] & ~0x80) << 8;
                textLength |= table[++offset];
                ++offset;
            }
            else
            {
                textLength = (table[offset] & ~0xC0) << 24;
                textLength |= table[++offset] << 16;
                textLength |= table[++offset] << 8;
                textLength |= table[++offset];
                ++offset;
            } if (textLength < 1)
            { return; }
            // Buffer.BlockCopy throws if destination is shorter than the length or is not an array
            // of a primitive type.
            System.Buffer.BlockCopy(table, offset, destination, 0, textLength);
        }
    }

    /// <summary>
    /// Cross-fades between two display targets, back and front, while stepping through a list of
    /// image paths. Textures load lazily: ShowImage loads one if needed, and after each transition
    /// completes, the neighbours of the current index are loaded ahead of time. The fade advances
    /// only through UpdateAnimation, which OnUpdate calls with the delta read from its event
    /// arguments.
    /// </summary>
    public sealed class ImageSlideshow
    {
        protected TB back;
        protected TB front;
        protected System.Collections.Generic.List<SlideImage> images =
            new System.Collections.Generic.List<SlideImage>(ConstantTable.GetInt32(532));
        protected US animation =
            new US(ConstantTable.GetSingle(536));
        protected float speed =
            TS.SS.QS.AR.ZQ.A;

        protected int currentIndex =
            ConstantTable.GetInt32(540);

        public TB Back
        {
            get { return back; }
            set { back = value; }
        }
        public TB Front
        {
            get { return front; }
            set { front = value; }
        }
        public US Animation
        {
            get { return animation; }
            set { animation = value; }
        }
        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        /// <summary>
        /// Appends a path with no texture; nothing is loaded until PreloadImage or ShowImage
        /// reaches that entry.
        /// </summary>
        public void AddImage(
            string name)
        {
            SlideImage al = new SlideImage();
            al.Path = name;
            al.Texture = null;
            images.Add(al);
        }

        /// <summary>
        /// Wraps the index once in each direction, so a neighbour just past either end refers to
        /// the other end: with five images, index 5 becomes 0. Only one adjustment is made, so
        /// indices further out still throw, as does any index on an empty list. A texture is loaded
        /// only if the entry holds none.
        /// </summary>
        public void PreloadImage(
            int index)
        {
            if (index <
                ConstantTable.GetInt32(492))
            {
                index += images.Count;
            }
            if (index >=
                images.Count)
            {
                index -= images.Count;
            }
            SlideImage al = images[index];
            if (al.Texture == null)
            {
                al.Texture = new FastTexture(TS.XJ.B(al.Path));
                al.Preloaded =
                ConstantTable.GetInt32(496) !=
                0;
            }
        }

        /// <summary>
        /// Unlike PreloadImage, this does not wrap index, so callers must pass a valid position. A
        /// texture already held by the entry is reused; otherwise the missing one is loaded here
        /// before display.
        /// </summary>
        public void ShowImage(
            int index) // Displays image at index
        {
            SlideImage al = images[index];
            if (al.Preloaded)
            {
                al.Preloaded =
                ConstantTable.GetInt32(500) !=
                0;
            }
            else if (al.Texture == null)
            {
                al.Texture = new FastTexture(TS.XJ.B(al.Path));
            }

            ShowTexture(al.Texture);
            currentIndex = index;
        }

        /// <summary>
        /// Moves front's current texture to back, or uses the new texture if front had none, and
        /// puts the new one in front. It then resets the animation value and runs one
        /// UpdateAnimation step with a table-constant delta, so both targets get their fade values
        /// at once.
        /// </summary>
        public void ShowTexture(
            FastTexture texture) // Displays image
        {
            animation.set_A(
            ConstantTable.GetSingle(504));
            // Must run before front.set_B; otherwise back would receive the new texture instead of
            // the outgoing one.
            back.set_B(front.get_B() == null ? texture : front.get_B());
            back.C();
            front.set_B(
            texture);
            front.C();
            UpdateAnimation(
            ConstantTable.GetSingle(508));
        }

        /// <summary>
        /// Sets the animation value from a table constant and applies one update step with a
        /// constant delta, without changing the textures.
        /// </summary>
        public void Animate() // Animates
        {
            animation.set_A(
            ConstantTable.GetSingle(512));
            UpdateAnimation(
            ConstantTable.GetSingle(516));
        }

        /// <summary>
        /// Quadratic curve: a table constant minus u squared. The value given to back changes
        /// slowly for small u and faster as u grows.
        /// </summary>
        private float FadeOut(
            float u)
        {
            return ConstantTable.GetSingle(520) - u * u;
        }

        /// <summary>
        /// Linear curve that returns u unchanged, so front tracks the animation value directly.
        /// </summary>
        private float FadeIn(
            float u)
        {
            return u;
        }

        /// <summary>
        /// Samples animation.B() before and after stepping with deltaTime and speed. The neighbour
        /// preloads run only on the step where it changes from false to true, so they happen once
        /// per transition rather than on every update. Back and front receive FadeOut and FadeIn of
        /// the same animation value, so they move together.
        /// </summary>
        private void UpdateAnimation(
            float deltaTime)
        {
            bool wasComplete = animation.B();
            animation.C(deltaTime, speed);
            back.set_F(FadeOut(animation.get_A()));
            front.set_F(FadeIn(animation.get_A()));

            if (!wasComplete && animation.B())
            {
                PreloadImage(currentIndex - ConstantTable.GetInt32(524));
                PreloadImage(currentIndex + ConstantTable.GetInt32(528));
            }
        }

        /// <summary>
        /// Casts the event arguments with as. Arguments of any other type give null, and the call
        /// to A then throws NullReferenceException.
        /// </summary>
        public void OnUpdate(object sender, System.EventArgs e)
        {
            Stage.UV ua = e as Stage.UV;
            float deltaTime = ua.A();
            UpdateAnimation(deltaTime);
        }
        /// <summary>
        /// One entry per added path. Texture stays null until first loaded, and Preloaded records
        /// loading by PreloadImage so that ShowImage can reuse the texture.
        /// </summary>
        protected sealed class SlideImage
        {
            public bool Preloaded;
            public string Path;
            public FastTexture Texture;
        }
    }

    /// <summary>
    /// Supplies the class names, signatures, method names and text fragments used by
    /// NativeCommunicator, looked up by byte offset into a table loaded once from a second embedded
    /// resource. An offset that does not start an entry is read as a length prefix anyway, so it
    /// yields wrong text unless the read runs past the end.
    /// </summary>
    internal sealed class StringTable
    {
        internal static byte[] table; static StringTable()
        {
            if (table == null)
            {
                string chunkName = "QXNzZW1ibHktQ1NoYXJwJA==";
                byte[] data = System.Convert.FromBase64String(chunkName);
                chunkName = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);

                System.IO.Stream resStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(chunkName);
                table = ResourceDecoder.Read(97L, resStream);
            }
        }

        public StringTable() { }

        /// <summary>
        /// Uses the same length prefix as ConstantTable.CopyBlock, then decodes that many bytes as
        /// UTF-16 little-endian. The length therefore counts bytes, not characters: a prefix of
        /// 0x06 yields three characters. A length of zero returns string.Empty.
        /// </summary>
        internal static string Get(
        int offset)
        {
            int textLength = 0;
            if ((table[offset] & 0x80) == 0)
            {
                textLength = table[offset]; ++offset;
            }
            else if ((table[offset] & 0x40) == 0)
            {
                textLength = (table[offset] & ~0x80) << 8;
                textLength |= table[++offset];
                ++offset;
            }
            else
            {
                textLength = (table[offset] & ~0xC0) << 24;
                textLength |= table[++offset] << 16;
                textLength |= table[++offset] << 8;
                textLength |= table[++offset];
                ++offset;
            } if (textLength < 1)
            { return string.Empty; }
            var result = System.Text.Encoding.Unicode.GetString(table, offset, textLength);
            return result;
        }
    }
    /// <summary>
    /// Turns a resource stream into the byte array that the tables index. It reads a one-byte
    /// header, inverts it and skips two more bytes, then reads the rest of the stream. If bit 0x20
    /// of the inverted header is set, every remaining byte is bitwise inverted as well. The stream
    /// must support Length and Position.
    /// </summary>
    internal sealed class ResourceDecoder
    {
        public ResourceDecoder() { }

        internal static byte[] Read(
        long key,
        System.IO.Stream stream)
        {
            byte flags = (byte)stream.ReadByte();
            // Example: a stored header of 0xDF inverts to 0x20, which has the bit set, so the body
            // is inverted; a header of 0xFF inverts to 0x00, and the body is kept as read.
            flags = (byte)~flags;
            for (int o = 1; o < 3; ++o)
            {
                stream.ReadByte();
            }

            // Sized from the remaining length, so table offset 0 refers to the first byte after
            // the three header bytes.
            byte[] buffer = new byte[stream.Length - stream.Position];
            stream.Read(buffer, 0, buffer.Length);

            if ((flags & 0x20) != 0)
            {
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer[i] = (byte)~buffer[i];
                }
            }
            return buffer;
        }
    }
}
