// The game's server communications are A.AV (the server message queue, server time, version and
// notice, and the Facebook session): Game names it ServerCommunications.
global using ServerCommunications = A.AV;
