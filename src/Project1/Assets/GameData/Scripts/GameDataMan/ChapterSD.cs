using UnityEngine;

/// <summary>
/// Stage에 대한 개별 저장
/// </summary>
public class ChapterSD {
    int imsi;
    /// <summary>
    /// Default state used when nothing is stored under the chapter's key.
    /// </summary>
    public ChapterSD() {
        imsi = 0;
    }
}
