/*
 * Stand-in for the Steam client behind MelvoTor/src/SteamAPI.cs (AlviTraSteamAPI.dll).
 * It is not Steam: leaderboards and achievements live in this process's memory only.
 * Steam counts as running between InitSteamAPI and ShutDownSteamAPI. Every operation finishes
 * at once; a leaderboard is found or created by name (an empty name fails), UploadScore keeps
 * the local user's best score and DownloadScoresAroundUser reports what was uploaded.
 * Strings handed back are malloc'd copies, since the marshaller frees what it receives.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_BOARDS 64
#define MAX_ENTRIES 19
#define NAME_SIZE 64
#define NUM_ACHIEVEMENTS 64

/* Layouts as SteamAPI.cs declares them: 72 and 1372 bytes. */
typedef struct
{
    char name[NAME_SIZE];
    int position;
    int score;
} LeaderboardEntry;

typedef struct
{
    LeaderboardEntry entries[MAX_ENTRIES];
    int numValidEntries;
} LeaderboardEntries;

typedef struct
{
    char name[NAME_SIZE];
    int hasScore;
    int bestScore;
} Leaderboard;

static const char *localUserName = "LocalUser";

static int running = 0;
static Leaderboard boards[MAX_BOARDS];
static int numBoards = 0;
static Leaderboard *currentBoard = NULL;
static LeaderboardEntries lastDownloaded;
static int unlocked[NUM_ACHIEVEMENTS];

static int finishedFinding = 0, findSucceeded = 0;
static int finishedUploading = 0, uploadSucceeded = 0;
static int finishedDownloading = 0, downloadSucceeded = 0;
static char leaderboardsError[256] = "";
static char achievementError[256] = "";

static char *Copy(const char *s)
{
    char *copy = malloc(strlen(s) + 1);
    strcpy(copy, s);
    return copy;
}

void DebugLog(const char *msg)
{
    fprintf(stderr, "[SteamAPI stand-in] %s\n", msg ? msg : "");
}

int InitSteamAPI(void)
{
    running = 1;
    return 1;
}

void ShutDownSteamAPI(void)
{
    running = 0;
    currentBoard = NULL;
}

int IsSteamRunning(void)
{
    return running;
}

void RunCallbacks(void)
{
}

int AchievementsAvailable(void)
{
    return running;
}

static int CheckAchievement(int achievementId)
{
    if (!running)
    {
        strcpy(achievementError, "Steam client not running");
        return 0;
    }
    if (achievementId < 0 || achievementId >= NUM_ACHIEVEMENTS)
    {
        snprintf(achievementError, sizeof(achievementError), "Unknown achievement %d", achievementId);
        return 0;
    }
    return 1;
}

int AchievementUnlocked(int achievementId)
{
    return CheckAchievement(achievementId) && unlocked[achievementId];
}

int UnlockAchievement(int achievementId)
{
    if (!CheckAchievement(achievementId))
        return 0;
    unlocked[achievementId] = 1;
    return 1;
}

char *GetLastAchievementError(void)
{
    return Copy(achievementError);
}

static void Fail(const char *msg)
{
    strncpy(leaderboardsError, msg, sizeof(leaderboardsError) - 1);
}

void FindLeaderboard(const char *name)
{
    int i;
    finishedFinding = 1;
    findSucceeded = 0;
    currentBoard = NULL;

    if (!running)
    {
        Fail("Steam client not running");
        return;
    }
    if (name == NULL || name[0] == '\0')
    {
        Fail("Leaderboard name is empty");
        return;
    }

    for (i = 0; i < numBoards; i++)
    {
        if (strncmp(boards[i].name, name, NAME_SIZE - 1) == 0)
            currentBoard = &boards[i];
    }
    if (currentBoard == NULL)
    {
        if (numBoards == MAX_BOARDS)
        {
            Fail("Too many leaderboards");
            return;
        }
        currentBoard = &boards[numBoards++];
        memset(currentBoard, 0, sizeof(Leaderboard));
        strncpy(currentBoard->name, name, NAME_SIZE - 1);
    }
    findSucceeded = 1;
}

void UploadScore(int score)
{
    finishedUploading = 1;
    uploadSucceeded = 0;

    if (currentBoard == NULL)
    {
        Fail("No leaderboard found before uploading");
        return;
    }

    if (!currentBoard->hasScore || score > currentBoard->bestScore)
        currentBoard->bestScore = score;
    currentBoard->hasScore = 1;
    uploadSucceeded = 1;
}

void DownloadScoresAroundUser(void)
{
    finishedDownloading = 1;
    downloadSucceeded = 0;

    if (currentBoard == NULL)
    {
        Fail("No leaderboard found before downloading");
        return;
    }

    memset(&lastDownloaded, 0, sizeof(lastDownloaded));
    if (currentBoard->hasScore)
    {
        strncpy(lastDownloaded.entries[0].name, localUserName, NAME_SIZE - 1);
        lastDownloaded.entries[0].position = 1;
        lastDownloaded.entries[0].score = currentBoard->bestScore;
        lastDownloaded.numValidEntries = 1;
    }
    downloadSucceeded = 1;
}

void GetLastDownloadedScores(LeaderboardEntries *entries)
{
    *entries = lastDownloaded;
}

int GetFinishedFindingLeaderboard(void) { return finishedFinding; }
int GetFinishedUploadingScore(void) { return finishedUploading; }
int GetFinishedDownloadingScores(void) { return finishedDownloading; }
int GetFindLeaderboardSucceded(void) { return findSucceeded; }
int GetUploadScoreSucceded(void) { return uploadSucceeded; }
int GetDownloadScoreSucceded(void) { return downloadSucceeded; }

char *GetLastLeaderboardsError(void)
{
    return Copy(leaderboardsError);
}
