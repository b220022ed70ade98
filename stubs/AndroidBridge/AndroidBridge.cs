// Stand-in for the Android JNI bridge (JNI, JavaVM) that NativeBridge.NativeCommunicator calls.
// There is no Java VM here: nothing attaches, no class or method is found, and every call
// returns a zero handle or value, as JNI does for what it cannot find.

/// <summary>The Java VM the calling thread attaches to.</summary>
public static class JavaVM
{
	/// <summary>No VM to attach to: does nothing.</summary>
	public static void AttachCurrentThread() { }
}

/// <summary>The JNI calls: classes, fields, methods and strings, by handle.</summary>
public static class JNI
{
	public static nint FindClass(string name) { return 0; }
	public static int GetStaticFieldID(nint classId, string name, string signature) { return 0; }
	public static nint GetStaticObjectField(nint classId, int fieldId) { return 0; }
	public static int GetMethodID(nint classId, string name, string signature) { return 0; }
	public static nint NewObject(nint classId, int methodId, params nint[] args) { return 0; }
	public static nint NewGlobalRef(nint obj) { return obj; }
	public static void CallVoidMethod(nint obj, int methodId, params nint[] args) { }
	public static int CallIntMethod(nint obj, int methodId, params nint[] args) { return 0; }
	public static nint CallObjectMethod(nint obj, int methodId, params nint[] args) { return 0; }
	public static nint GetStringUTFChars(nint str, int isCopy) { return 0; }
	public static void ReleaseStringUTFChars(nint str, nint chars) { }
}
