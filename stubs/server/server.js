// A stand-in of the game's server, not a game server: it answers the HTTP routes and Socket.IO
// events the client (src/AuthHandler.cs, src/MultiplayerManager.cs, src/SocketHandler.cs) uses,
// with state in memory only, and plays no rules beyond opening one hand when a room fills.
'use strict';
const http = require('http');
const crypto = require('crypto');
const { Server } = require('socket.io');

const HOST = '127.0.0.1';
const PORT = Number(process.env.PORT) || 3001;
const SEATS = 4;

const users = [];                // { _id, userName, email, salt, hash }
const accessTokens = new Map();  // access (session) token -> session { user, accessToken, refreshToken }
const refreshTokens = new Map(); // refresh token -> the same session
const rooms = new Map();         // _id -> { _id, players, entryFee, gameLevel, hand }

const newId = () => crypto.randomBytes(12).toString('hex');
const newToken = () => crypto.randomBytes(32).toString('hex');
const hashPassword = (password, salt) => crypto.scryptSync(password, salt, 32);
const same = (a, b) => String(a).toLowerCase() === String(b).toLowerCase();
const publicUser = (u) => ({ _id: u._id, userName: u.userName, email: u.email, verifiedEmail: true });
const publicRoom = (r) => ({ _id: r._id, players: r.players, entryFee: r.entryFee, gameLevel: r.gameLevel });
// The client reads data.msg and data.data, and falls back on the top-level message for errors.
const envelope = (code, msg, data) => ({ message: msg, data: { msg, status: code < 300, code, data } });

function send(res, code, body) {
  res.writeHead(code, { 'Content-Type': 'application/json' });
  res.end(JSON.stringify(body));
}
const fail = (res, code, msg) => send(res, code, envelope(code, msg, null));

function openSession(user) {
  const session = { user, accessToken: newToken(), refreshToken: newToken() };
  accessTokens.set(session.accessToken, session);
  refreshTokens.set(session.refreshToken, session);
  return session;
}

function dropSession(session) {
  accessTokens.delete(session.accessToken);
  refreshTokens.delete(session.refreshToken);
}

function register(body, res) {
  const { userName, email, password } = body || {};
  if (![userName, email, password].every((v) => typeof v === 'string' && v.trim() !== '')) {
    return fail(res, 400, 'userName, email and password are required');
  }
  if (users.some((u) => same(u.userName, userName))) return fail(res, 409, 'user name is already taken');
  if (users.some((u) => same(u.email, email))) return fail(res, 409, 'email is already registered');
  const salt = crypto.randomBytes(16);
  const user = { _id: newId(), userName, email, salt, hash: hashPassword(password, salt) };
  users.push(user);
  send(res, 201, envelope(201, 'user registered', { user: publicUser(user) }));
}

function login(body, res) {
  const { loginId, password } = body || {};
  if (typeof loginId !== 'string' || typeof password !== 'string') {
    return fail(res, 400, 'loginId and password are required');
  }
  const user = users.find((u) => same(u.userName, loginId) || same(u.email, loginId));
  if (!user || !crypto.timingSafeEqual(user.hash, hashPassword(password, user.salt))) {
    return fail(res, 401, 'wrong user name, email or password');
  }
  const s = openSession(user);
  send(res, 200, envelope(200, 'logged in',
    { sessionJwt: s.accessToken, refreshJwt: s.refreshToken, user: publicUser(user) }));
}

function refresh(body, res) {
  // The client sends the refresh token as a JSON string body; only a refresh token is taken.
  const old = typeof body === 'string' ? refreshTokens.get(body) : undefined;
  if (!old) return fail(res, 401, 'invalid refresh token');
  dropSession(old);
  const s = openSession(old.user);
  send(res, 200, { message: 'tokens refreshed', data: { accessToken: s.accessToken, refreshToken: s.refreshToken } });
}

function createUpdate(req, body, res) {
  // Only the session (access) token is accepted here; the refresh token is for /user/refresh.
  const match = /^Bearer\s+(\S+)$/i.exec(req.headers.authorization || '');
  const session = match && accessTokens.get(match[1]);
  if (!session) return fail(res, 401, 'missing or invalid token');
  // The player is the user in the body, or the token's user when the body names none.
  const named = body && typeof body.userName === 'string' && body.userName !== '';
  const player = named ? { userName: body.userName, email: body.email ?? null }
    : { userName: session.user.userName, email: session.user.email };
  let room = [...rooms.values()].find((r) => r.players.length < SEATS);
  const code = room ? 200 : 201;
  if (!room) {
    room = { _id: newId(), players: [], entryFee: '0', gameLevel: '1', hand: null };
    rooms.set(room._id, room);
  }
  room.players.push(player);
  const msg = code === 201 ? 'room created' : 'joined room';
  send(res, code, envelope(code, msg, publicRoom(room)));
  io.to(room._id).emit('roomUpdates', { msg, status: true, code, data: publicRoom(room) });
  if (room.players.length === SEATS) {
    room.hand = dealHand(room);
    sendOpening(io.to(room._id), room);
  }
}

// Euchre deck: 9, 10, J (11), Q (12), K (13) and A (1) of each suit, named as in CardSuite.
function dealHand(room) {
  const deck = [];
  for (const cardSuite of ['Diamond', 'Heart', 'Spade', 'Club']) {
    for (const cardNumber of [9, 10, 11, 12, 13, 1]) deck.push({ cardSuite, cardNumber });
  }
  for (let i = deck.length - 1; i > 0; i--) {
    const j = crypto.randomInt(i + 1);
    [deck[i], deck[j]] = [deck[j], deck[i]];
  }
  const playerHands = room.players.map((player, i) => ({ player, hand: deck.slice(i * 5, i * 5 + 5) }));
  return { dealerIndex: 0, playerHands, upCard: deck[20], kitty: deck.slice(21) };
}

// Emits the opening of the hand to a target: the room's sockets, or one socket that joins later.
function sendOpening(target, room) {
  const { dealerIndex, playerHands, upCard } = room.hand;
  const turnIndex = (dealerIndex + 1) % SEATS;
  target.emit('DealerChange', { roomId: room._id, dealer: room.players[dealerIndex], dealerIndex });
  target.emit('DealCards', { roomId: room._id, playerHands });
  target.emit('RevealUpCard', { roomId: room._id, upCard });
  target.emit('OrderOrPass', { roomId: room._id, upCard, currentTurnPlayer: room.players[turnIndex], turnIndex });
}

const routes = {
  '/v1/user/register-user': (req, body, res) => register(body, res),
  '/v1/user/login': (req, body, res) => login(body, res),
  '/v1/user/refresh': (req, body, res) => refresh(body, res),
  '/v1/playing-room/create-update': createUpdate,
};

const httpServer = http.createServer((req, res) => {
  const route = routes[new URL(req.url, 'http://localhost').pathname];
  if (req.method !== 'POST' || !route) return fail(res, 404, 'not found');
  let text = '';
  req.setEncoding('utf8');
  req.on('data', (chunk) => { text += chunk; });
  req.on('end', () => {
    let body;
    try {
      body = text.trim() === '' ? undefined : JSON.parse(text);
    } catch {
      return fail(res, 400, 'body is not valid JSON');
    }
    route(req, body, res);
  });
});

const io = new Server(httpServer);

// The client emits its payloads already serialized, so strings are parsed when they hold JSON.
function parse(payload) {
  if (typeof payload !== 'string') return payload;
  try { return JSON.parse(payload); } catch { return payload; }
}

io.on('connection', (socket) => {
  socket.on('joinedRoom', (payload) => {
    const data = parse(payload);
    const roomId = (data && data.roomId) || socket.handshake.query.roomId;
    const room = rooms.get(roomId);
    if (!room) return;
    socket.join(room._id);
    if (room.hand) sendOpening(socket, room); // joined after the fourth player arrived
  });
  for (const event of ['OrderUp', 'PassOrder', 'GoAlone', 'PassCall']) {
    socket.on(event, (payload) => {
      console.log(`${event} from ${socket.id}:`, typeof payload === 'string' ? payload : JSON.stringify(payload));
      if (event === 'OrderUp') socket.emit('GoAloneOrTeam', { msg: 'go alone or play with your team?' });
    });
  }
});

httpServer.listen(PORT, HOST, () => {
  console.log(`server stand-in listening on ${HOST}:${PORT}`);
});
