/*
 * Local preview server, started by SimulatorServer as `node server.js "<webedit folder>"`. It
 * answers each GET with the file of that name from the app folder beside it (the compiled
 * index.html, custom.css, the logo), else from the project's webedit folder (the JSON files),
 * else 404, and prints one line for each request. A port already in use ends it with exit code 1.
 */
var http = require('http');
var fs = require('fs');
var path = require('path');

var PORT = 8088;
var folders = [path.join(__dirname, 'app'), process.argv[2] || '.'];
var types = { '.html': 'text/html', '.css': 'text/css', '.js': 'text/javascript', '.json': 'application/json', '.png': 'image/png', '.jpg': 'image/jpeg' };

var server = http.createServer(function (req, res) {
    var name = decodeURIComponent(new URL(req.url, 'http://localhost').pathname);
    if (name === '/') {
        name = '/index.html';
    }
    var file = req.method === 'GET' && folders.map(function (folder) { return path.join(folder, name); })
        .find(function (f) { return fs.existsSync(f) && fs.statSync(f).isFile(); });
    if (file) {
        res.writeHead(200, { 'Content-Type': types[path.extname(file).toLowerCase()] || 'application/octet-stream' });
        res.end(fs.readFileSync(file));
    } else {
        res.writeHead(404);
        res.end();
    }
    console.log(req.method + ' ' + req.url + ' ' + res.statusCode);
});

server.on('error', function (err) {
    console.error(err.message);
    process.exit(1);
});

server.listen(PORT, 'localhost', function () {
    console.log('Preview server at http://localhost:' + PORT + '/');
});
