/*
 * Lets an external tool drive story preview by sending text commands over a loopback TCP socket on
 * port 13000. A worker thread accepts connections and swaps the newest one into client and stream
 * under clientLock. A main-thread coroutine polls the stream, splits the bytes into commands at
 * each backquote and passes each command to the Lua function given to SetCommandExecuter. Commands
 * from the socket or the inspector fields need SetCommandExecuter to have been called first.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class StoryPreviewMode : MonoBehaviour
{
    public string testCommand;                                  // テストコマンドの入力値
    public bool btnTestCommand;                                 // テストコマンドの実行ボタン（エディタ専用）

    private Thread thread;
    private TcpClient client;
    private NetworkStream stream;
    private TcpListener server;
    private readonly object clientLock = new object();          // client と stream はリスナーのスレッドとコルーチンで共有

    SLua.LuaFunction _cmdExecuter;
    SLua.LuaTable _LuaAppObject;

    private bool quit_signal;

    void Awake()
    {
        // Set in Awake, so the Lua flag exists before Start opens the socket.
        AppMain.LuaServer.luaState.doString("s_storyPreviewMode = true");
    }

    void Start()
    {
        StartListening();
    }

    void Update()
    {
        // テストコマンドボタンが実行された
        if(btnTestCommand){
            // Clearing the flag first makes the command run once per press of the inspector
            // toggle.
            btnTestCommand= false;
            _cmdExecuter.call(_LuaAppObject, testCommand);
            testCommand= string.Empty;
        }
    }

    void OnDestroy()
    {
        // quit_signal ends the accept loop once a pending wait returns, and stopping the listener
        // releases a thread that is blocked waiting for a connection.
        quit_signal = true;
        if (server != null) server.Stop();
    }

    public void SetCommandExecuter(SLua.LuaFunction func, SLua.LuaTable luaAppObject)
    {
        _cmdExecuter= func;
        _LuaAppObject= luaAppObject;
    }

    //繰り返し接続を受け付けるメソッド
    void ListenImpl()
    {
        server = null;
        try
        {
            //「13000」ポートでサーバー側の始点を作る
            int port = 13000;
            // Loopback only, so only programs on the same machine can connect.
            IPAddress localIPAdd = IPAddress.Loopback;

            server = new TcpListener(localIPAdd, port);
            server.Start(); //始点を開始

            while (!quit_signal)
            {
                Debug.Log(string.Format("Waiting for a connection... ")); //受信待ち
                // Blocks the worker thread until a client connects.
                TcpClient tempClient = server.AcceptTcpClient();
                Debug.Log("Connected!");//接続成功

                lock (clientLock)
                {
                    // A new connection replaces the old one, so commands are read only from the
                    // most recent client.
                    if (client != null) client.Close();
                    client = tempClient;

                    stream = client.GetStream();//通信を開始 
                }
            }
        }
        catch (SocketException e)
        {
            Debug.Log(string.Format("SocketException: {0}", e));
        }
        finally
        {
        }
        Debug.Log("\nHit enter to continue...");
    }

    //メインスレッドを作り、通信を開始する
    public void StartListening()
    {
        if (thread != null && thread.IsAlive)
        {
            Debug.LogError("Already running.");
            return;
        }
        thread = new Thread(new ThreadStart(ListenImpl));
        thread.Start();
        // The coroutine starts alongside the thread and yields each frame until a stream exists.
        StartCoroutine(CmdExecuter());
    }

    private IEnumerator CmdExecuter()
    {
        // bytes takes up to 256 KB per read. buffer holds the current command across reads, so a
        // command split over several packets is joined.
        byte[] bytes = new byte[1024 * 256];
        byte[] buffer = new byte[1024 * 256];
        int byteCount = 0;
        string line = string.Empty;

        for(;;)
        {
            int bytesRead;
            lock (clientLock)
            {
                //接続したクライアントから、データを受け取る（データがなければ -1）
                bytesRead = stream != null && stream.DataAvailable ? stream.Read(bytes, 0, bytes.Length) : -1;

                // A read of 0 bytes means the peer closed the connection, so the client is dropped
                // and any partial command is discarded.
                if (bytesRead == 0)
                {
                    Debug.LogError("quit");
                    client.Close();
                    client = null;
                    stream = null;
                    byteCount = 0;
                }
            }
            // Nothing to read: wait a frame and poll again.
            if (bytesRead <= 0) { yield return 0; continue; }

            Debug.Log("Received: " + bytesRead);
            int j = 0; 
            while (j < bytesRead)
            {
                byte b = bytes[j];
                //'`'が来るまでがコマンドの文字列
                if (b == 0x60)
                {
                    // The backquote itself is not stored, so the bytes "say hi`" run "say hi".
                    // Several commands in one read run in order.
                    line = Encoding.UTF8.GetString(buffer, 0, byteCount);
                    Debug.Log(line);
                    // quit or exit closes the client, stops the listener and ends this coroutine.
                    if (line == "quit" || line == "exit")
                    {
                        Debug.Log("quit signal caught");
                        Debug.LogError("quit");
                        lock (clientLock)
                        {
                            client.Close();
                            client = null;
                        }
                        server.Stop();
                        yield break;
                    }
                    // A failing Lua command is logged, and parsing goes on with the next command.
                    try
                    { 
                        _cmdExecuter.call(_LuaAppObject, line); 
                    }catch(Exception e){
                        Debug.LogError(e); 
                    }
                    // Starts the next command from an empty buffer.
                    byteCount = 0;
                }
                // `が来るまではコマンドの途中
                else
                {
                    buffer[byteCount++] = b;
                }
                j++;
            }
            yield return 0;
        }
    }
}
