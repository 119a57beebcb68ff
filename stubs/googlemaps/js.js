// Stand-in for the Google Maps JavaScript API v3, which can't be reached here: only the members the site's
// scripts call. The map is plain (no tiles): markers, polygons, polylines and info windows are drawn as SVG
// into the map's element, projected around its centre; DirectionsService measures the walk along the great circle.
var google = { maps: {} };
(function (maps) {
    var SVG = 'http://www.w3.org/2000/svg';
    var WALKING_SPEED = 5000 / 3600; // m/s

    function on(target, name, fn) {
        if (target.addEventListener) { target.addEventListener(name, fn); return; }
        target._listeners = target._listeners || {};
        (target._listeners[name] = target._listeners[name] || []).push(fn);
    }
    function fire(target, name, arg) {
        var list = (target._listeners || {})[name] || [];
        for (var i = 0; i < list.length; i++) list[i](arg);
    }
    maps.event = { addDomListener: on, addListener: on };

    maps.LatLng = function (lat, lng) {
        var a = Number(lat), b = Number(lng);
        this.lat = function () { return a; };
        this.lng = function () { return b; };
    };
    maps.MapTypeId = { ROADMAP: 'roadmap' };

    maps.Map = function (div, options) {
        var map = this;
        this.div = div;
        this.center = options.center;
        this.scale = 256 * Math.pow(2, options.zoom) / 360; // pixels per degree of longitude
        div.style.position = 'relative';
        div.style.overflow = 'hidden';
        div.style.background = '#EEF2E6';
        this.svg = document.createElementNS(SVG, 'svg');
        this.svg.setAttribute('width', '100%');
        this.svg.setAttribute('height', '100%');
        div.appendChild(this.svg);
        div.addEventListener('click', function (e) {
            var box = div.getBoundingClientRect();
            fire(map, 'click', { latLng: map.fromPixel(e.clientX - box.left, e.clientY - box.top) });
        });
    };
    maps.Map.prototype.yScale = function () {
        return this.scale / Math.cos(this.center.lat() * Math.PI / 180);
    };
    maps.Map.prototype.toPixel = function (p) {
        return [this.div.clientWidth / 2 + (p.lng() - this.center.lng()) * this.scale,
                this.div.clientHeight / 2 - (p.lat() - this.center.lat()) * this.yScale()];
    };
    maps.Map.prototype.fromPixel = function (x, y) {
        return new maps.LatLng(this.center.lat() - (y - this.div.clientHeight / 2) / this.yScale(),
                               this.center.lng() + (x - this.div.clientWidth / 2) / this.scale);
    };
    maps.Map.prototype.getCenter = function () { return this.center; };
    maps.Map.prototype.getBounds = function () {
        var sw = this.fromPixel(0, this.div.clientHeight);
        return { getSouthWest: function () { return sw; } };
    };

    // An overlay draws its SVG element while it is on a map; markers above the shapes
    function overlay(make, onTop) {
        return function (options) {
            var self = this;
            this.options = options;
            this.setMap = function (map) {
                if (self.element) self.element.parentNode.removeChild(self.element);
                self.element = null;
                self.map = map;
                if (map) map.svg.insertBefore(self.element = make.call(self, map, options), onTop ? null : map.svg.firstChild);
            };
            if (options.map) this.setMap(options.map);
        };
    }
    function shape(tag, map, options, fill) {
        var e = document.createElementNS(SVG, tag);
        e.setAttribute('points', options.path.map(function (p) { return map.toPixel(p).join(','); }).join(' '));
        e.setAttribute('stroke', options.strokeColor);
        e.setAttribute('stroke-opacity', options.strokeOpacity);
        e.setAttribute('stroke-width', options.strokeWeight);
        e.setAttribute('fill', fill ? options.fillColor : 'none');
        e.setAttribute('fill-opacity', options.fillOpacity);
        return e;
    }
    maps.Polygon = overlay(function (map, options) { return shape('polygon', map, options, true); });
    maps.Polyline = overlay(function (map, options) { return shape('polyline', map, options, false); });
    maps.Marker = overlay(function (map, options) {
        var self = this, xy = map.toPixel(options.position), e = document.createElementNS(SVG, 'circle');
        e.setAttribute('cx', xy[0]);
        e.setAttribute('cy', xy[1]);
        e.setAttribute('r', 6);
        e.setAttribute('fill', '#E53935');
        e.setAttribute('stroke', '#7F0000');
        e.addEventListener('mouseover', function () { fire(self, 'mouseover'); });
        e.addEventListener('mouseout', function () { fire(self, 'mouseout'); });
        return e;
    }, true);

    maps.InfoWindow = function (options) {
        var box = document.createElement('div');
        box.innerHTML = options.content;
        box.style.cssText = 'position:absolute;background:#fff;border:1px solid #888;padding:4px;font-size:12px';
        this.open = function (map, marker) {
            var xy = map.toPixel(marker.options.position);
            box.style.left = (xy[0] + 8) + 'px';
            box.style.top = (xy[1] + 8) + 'px';
            map.div.appendChild(box);
        };
        this.close = function () {
            if (box.parentNode) box.parentNode.removeChild(box);
        };
    };

    maps.DirectionsStatus = { OK: 'OK' };
    maps.DirectionsTravelMode = { WALKING: 'WALKING' };
    maps.DirectionsRenderer = function () {
        this.setMap = function (map) { this.map = map; };
    };
    maps.DirectionsService = function () {
        // Great-circle distance in metres and the time at walking pace in seconds
        this.route = function (request, callback) {
            var r = Math.PI / 180, a = request.origin, b = request.destination;
            var h = Math.pow(Math.sin((b.lat() - a.lat()) * r / 2), 2)
                + Math.cos(a.lat() * r) * Math.cos(b.lat() * r) * Math.pow(Math.sin((b.lng() - a.lng()) * r / 2), 2);
            var metres = 2 * 6371000 * Math.asin(Math.sqrt(h));
            callback({ routes: [{ legs: [{ distance: { value: Math.round(metres) },
                duration: { value: Math.round(metres / WALKING_SPEED) } }] }] }, maps.DirectionsStatus.OK);
        };
    };
})(google.maps);
