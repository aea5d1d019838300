#!/usr/bin/python3
"""Stand-in for the storage-array group: its management REST API (HTTPS, v1/<collection>, the
wire format that 011's GroupMgmtClient speaks) and, for the host stand-in, which iSCSI targets and
LUNs a discovery portal serves (GET /stub/iscsi/discovery?portal=&initiator=).
It is not the array: objects live in a JSON file and no data is stored. Settings (environment):
  ALVIVIA_ARRAY_ADDRESS (listen address, 127.0.0.1), ALVIVIA_ARRAY_PORT (5392),
  ALVIVIA_ARRAY_DIR (~/.alvivia-array; state.json, cert.pem, key.pem),
  ALVIVIA_ARRAY_USER / ALVIVIA_ARRAY_PASSWORD (admin / admin), ALVIVIA_ARRAY_DISCOVERY_IP (127.0.0.1),
  ALVIVIA_ARRAY_ISCSI_PORT (3260: the portal, which accepts and closes TCP connections),
  ALVIVIA_ARRAY_GROUP (group name), ALVIVIA_ARRAY_VERSION (OS version reported),
  ALVIVIA_ARRAY_TOKEN_TIMEOUT (idle seconds, 1800), ALVIVIA_ARRAY_JOB_SECONDS (3),
  ALVIVIA_ARRAY_PAGE_SIZE (rows per list page, 1024).
"""
import json, os, re, socket, ssl, sys, threading, time, uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qsl

ENV = os.environ.get
ADDRESS = ENV('ALVIVIA_ARRAY_ADDRESS', '127.0.0.1')
PORT = int(ENV('ALVIVIA_ARRAY_PORT', '5392'))
DIR = os.path.expanduser(ENV('ALVIVIA_ARRAY_DIR', '~/.alvivia-array'))
USER, PASSWORD = ENV('ALVIVIA_ARRAY_USER', 'admin'), ENV('ALVIVIA_ARRAY_PASSWORD', 'admin')
DISCOVERY_IP = ENV('ALVIVIA_ARRAY_DISCOVERY_IP', '127.0.0.1')
ISCSI_PORT = int(ENV('ALVIVIA_ARRAY_ISCSI_PORT', '3260'))
GROUP = ENV('ALVIVIA_ARRAY_GROUP', 'alvivia-group')
VERSION = ENV('ALVIVIA_ARRAY_VERSION', '5.2.1.0-1')
TOKEN_IDLE = int(ENV('ALVIVIA_ARRAY_TOKEN_TIMEOUT', '1800'))
JOB_SECONDS = float(ENV('ALVIVIA_ARRAY_JOB_SECONDS', '3'))
PAGE = int(ENV('ALVIVIA_ARRAY_PAGE_SIZE', '1024'))
IQN = 'iqn.2007-11.com.pelrerix:'           # the prefix and name shapes 005's ConnectedTarget parses
STATE_FILE = os.path.join(DIR, 'state.json')
COLLS = ['tokens', 'volumes', 'volume_collections', 'snapshots', 'snapshot_collections', 'jobs',
         'initiator_groups', 'initiators', 'access_control_records', 'subnets', 'pools', 'arrays',
         'software_versions', 'performance_policies', 'groups']
LOCK = threading.RLock()
S = {}


class ApiError(Exception):
    def __init__(self, status, code, text, **args):
        Exception.__init__(self, text)
        self.status, self.body = status, {'messages': [{'code': code, 'text': text,
                                                        'arguments': {k: str(v) for k, v in args.items()}}]}


def now():
    return int(time.time())


def new_id(coll):
    return '%02x' % (COLLS.index(coll) + 1) + uuid.uuid4().hex + uuid.uuid4().hex[:8]


def save():
    tmp = STATE_FILE + '.tmp'
    with open(tmp, 'w') as f:
        json.dump(S, f, indent=1)
    os.replace(tmp, STATE_FILE)


def load():
    global S
    if os.path.exists(STATE_FILE):
        with open(STATE_FILE) as f:
            S = json.load(f)
    for c in COLLS:
        S.setdefault(c, {})
    if not S['pools']:                      # a new group: one array, its default pool and policy, one subnet
        t = now()
        pool = add('pools', {'name': 'default', 'description': 'Default pool', 'is_default': True,
                             'creation_time': t, 'last_modified': t})
        add('arrays', {'name': GROUP + '-a1', 'serial': 'AF-' + uuid.uuid4().hex[:6].upper(), 'model': 'stand-in',
                       'status': 'reachable', 'role': 'leader', 'pool_name': pool['name'], 'pool_id': pool['id'],
                       'creation_time': t, 'last_modified': t})
        add('performance_policies', {'name': 'default', 'block_size': 4096, 'creation_time': t, 'last_modified': t})
        add('subnets', {'name': 'data1', 'label': 'data1', 'type': 'data', 'allow_iscsi': True, 'allow_group': True,
                        'network': DISCOVERY_IP.rsplit('.', 1)[0] + '.0', 'netmask': '255.255.255.0',
                        'netzone_type': 'none', 'mtu': 1500, 'vlan_id': 0, 'creation_time': t, 'last_modified': t})
    if not S['groups']:
        a = next(iter(S['arrays'].values()))
        add('groups', {'name': GROUP, 'iscsi_enabled': True, 'fc_enabled': False, 'unique_name_enabled': False,
                       'group_target_enabled': True, 'default_iscsi_target_scope': 'volume', 'vvol_enabled': False,
                       'access_protocol_list': ['iscsi'], 'leader_array_name': a['name'],
                       'leader_array_serial': a['serial'], 'member_list': [a['name']]})
    for g in S['groups'].values():          # settings win over what the state file remembers
        g.update(name=GROUP, version_current=VERSION,
                 group_target_name='%s%s-g%s' % (IQN, iqn_part(GROUP), g['id'][-16:]))
    for o in list(S['volumes'].values()) + list(S['snapshots'].values()):
        if not o['target_name'].startswith(IQN):
            o['target_name'] = target_name(o.get('vol_name'), o['name'], o['serial_number'])
    for a in S['arrays'].values():
        a['version'] = VERSION
    for s in S['subnets'].values():
        if s.get('allow_iscsi'):
            s['discovery_ip'] = DISCOVERY_IP
    S['software_versions'] = {'current': {'name': 'current', 'version': VERSION, 'status': 'installed'}}
    save()


def add(coll, obj):
    obj.setdefault('id', new_id(coll))
    S[coll][obj['id']] = obj
    return obj


def get(coll, oid, what=None):
    obj = S[coll].get(oid) if isinstance(oid, str) else None
    if obj is None:
        raise ApiError(404, 'SM_enoent', 'Object %s not found' % (what or coll[:-1]), id=oid)
    return obj


def need(d, key):
    if d.get(key) in (None, ''):
        raise ApiError(400, 'SM_missing_arg', 'Missing argument ' + key, arg=key)
    return d[key]


def check_name(name, maxlen=215):
    if not isinstance(name, str) or not re.match(r'^[A-Za-z0-9][A-Za-z0-9._:-]*$', name) or len(name) > maxlen:
        raise ApiError(400, 'SM_invalid_arg_value', 'Invalid name', arg='name', value=name)
    return name


def unique(coll, name, keep=None, **scope):
    for o in S[coll].values():
        if o['name'] == name and o['id'] != keep and all(o.get(k) == v for k, v in scope.items()):
            raise ApiError(409, 'SM_eexist', 'Object %s already exists' % name, name=name)


def as_int(d, key, low=None):
    v = d[key]
    if isinstance(v, bool) or not isinstance(v, (int, float, str)) or not re.match(r'^-?\d+$', str(v)) \
            or (low is not None and int(v) < low):
        raise ApiError(400, 'SM_invalid_arg_value', 'Invalid value for ' + key, arg=key, value=v)
    return int(v)


def one_of(d, key, values):
    if d.get(key) not in values:
        raise ApiError(400, 'SM_invalid_arg_value', 'Invalid value for ' + key, arg=key, value=d.get(key))
    return d[key]


def check_metadata(md):
    if not isinstance(md, list) or any(not isinstance(kv, dict) or not isinstance(kv.get('key'), str)
                                       or not kv['key'] or not isinstance(kv.get('value'), str) for kv in md):
        raise ApiError(400, 'SM_invalid_key_value', 'Metadata must be a list of key/value strings', arg='metadata')
    keys = [kv['key'] for kv in md]
    if len(set(keys)) != len(keys):
        raise ApiError(400, 'SM_invalid_key_value', 'Duplicate metadata key', arg='metadata')
    return [{'key': kv['key'], 'value': kv['value']} for kv in md]


def merge_metadata(old, new):
    """An update's metadata changes only the keys it names: a value sets the key, an empty value removes it."""
    md = {kv['key']: kv['value'] for kv in old}
    md.update((kv['key'], kv['value']) for kv in check_metadata(new))
    return [{'key': k, 'value': v} for k, v in md.items() if v != '']


def snake(k):
    return re.sub(r'(?<=[a-z0-9])(?=[A-Z])', '_', k).lower() if k[:1].isupper() else k


def norm(x):
    """Argument names as the wire spells them (snake_case); null arguments are not sent."""
    if isinstance(x, dict):
        return {snake(k): norm(v) for k, v in x.items() if v is not None}
    return [norm(v) for v in x] if isinstance(x, list) else x


def only(d, allowed):
    for k in d:
        if k not in allowed:
            raise ApiError(400, 'SM_unexpected_arg', 'Unexpected argument ' + k, arg=k)


# ---------------------------------------------------------------------------------------------
# what a GET shows: stored fields plus those the array works out from the other objects
def iqn_part(s):
    return re.sub(r'[^a-z0-9.-]', '-', s.lower())


def target_name(vol, name, serial):
    """Volume-scoped target: <prefix><volume>-v<16 hex>.<8 hex>.<8 hex>; a snapshot's: <volume>-<snapshot>-v…."""
    return '%s%s-v%s.%s.%s' % (IQN, iqn_part(vol + '-' + name if vol else name), serial[:16], serial[16:24], serial[24:])


def acr_view(a):
    ig = S['initiator_groups'].get(a.get('initiator_group_id') or '')
    vol = S['volumes'].get(a.get('vol_id') or '')
    snap = S['snapshots'].get(a.get('snap_id') or '')
    return dict(a, initiator_group_name=ig['name'] if ig else '*', vol_name=vol['name'] if vol else '',
                snap_name=snap['name'] if snap else '', chap_user_name='*', vol_agent_type=vol['agent_type'] if vol else 'none',
                access_protocol=ig['access_protocol'] if ig else 'iscsi')


def view(coll, o):
    o = dict(o)
    if coll == 'volumes':
        acrs = [acr_view(a) for a in S['access_control_records'].values() if a.get('vol_id') == o['id']]
        o['access_control_records'] = [{k: a[k] for k in ('id', 'initiator_group_id', 'initiator_group_name',
                                        'chap_user_id', 'chap_user_name', 'apply_to', 'lun', 'access_protocol')}
                                       for a in acrs]
        snaps = [s for s in S['snapshots'].values() if s['vol_id'] == o['id']]
        o['num_snaps'] = len(snaps)
        o['online_snaps'] = [{'id': s['id'], 'snap_id': s['id'], 'name': o['name'], 'snap_name': s['name']}
                             for s in snaps if s['online']]
        vc = S['volume_collections'].get(o['volcoll_id'])
        o['volcoll_name'] = vc['name'] if vc else ''
        o['vol_state'] = 'online' if o['online'] else 'offline'
        o['offline_reason'] = None if o['online'] else 'user'
        o['protection_type'] = 'local' if vc else 'unprotected'
    elif coll == 'snapshots':
        sc = S['snapshot_collections'].get(o['snap_collection_id'])
        o['snap_collection_name'] = sc['name'] if sc else ''
        o['vol_name'] = S['volumes'][o['vol_id']]['name']
        o['access_control_records'] = [acr_view(a) for a in S['access_control_records'].values()
                                       if a.get('snap_id') == o['id']]
        o['offline_reason'] = None if o['online'] else 'user'
    elif coll == 'volume_collections':
        vols = [v for v in S['volumes'].values() if v['volcoll_id'] == o['id']]
        o['volume_list'] = [{'id': v['id'], 'vol_id': v['id'], 'name': v['name'], 'vol_name': v['name']} for v in vols]
        o['volume_count'] = len(vols)
        scs = sorted((s for s in S['snapshot_collections'].values() if s['volcoll_id'] == o['id']),
                     key=lambda s: s['creation_time'])
        o['snapcoll_count'] = len(scs)
        o['last_snapcoll'] = {'snapcoll_id': scs[-1]['id'], 'snapcoll_name': scs[-1]['name'],
                              'snapcoll_creation_time': scs[-1]['creation_time']} if scs else None
    elif coll == 'snapshot_collections':
        vc = S['volume_collections'].get(o['volcoll_id'])
        o['volcoll_name'] = vc['name'] if vc else o.get('volcoll_name', '')
        snaps = [s for s in S['snapshots'].values() if s['snap_collection_id'] == o['id']]
        o['snapshots_list'] = [{'id': s['id'], 'snap_id': s['id'], 'name': s['name'], 'snap_name': s['name'],
                                'snapcoll_id': o['id'], 'snapcoll_name': o['name'], 'vol_id': s['vol_id'],
                                'vol_name': S['volumes'][s['vol_id']]['name'], 'expiry_time': s.get('expiry_time')}
                               for s in snaps]
        o['num_snaps'] = len(snaps)
        on = sum(1 for s in snaps if s['online'])
        o['online_status'] = 'offline' if on == 0 else 'online' if on == len(snaps) else 'partial'
    elif coll == 'initiator_groups':
        inits = [i for i in S['initiators'].values() if i['initiator_group_id'] == o['id']]
        o['iscsi_initiators'] = [{'id': i['id'], 'initiator_id': i['id'], 'label': i.get('label', ''),
                                  'iqn': i['iqn'], 'ip_address': i.get('ip_address', '*')}
                                 for i in inits if i['access_protocol'] == 'iscsi']
        o['fc_initiators'] = [{'id': i['id'], 'initiator_id': i['id'], 'wwpn': i['wwpn'], 'alias': i.get('alias', '')}
                              for i in inits if i['access_protocol'] == 'fc']
        acrs = [a for a in S['access_control_records'].values() if a.get('initiator_group_id') == o['id']]
        vols = [S['volumes'][a['vol_id']] for a in acrs if a.get('vol_id') in S['volumes']]
        o['volume_list'] = [{'id': v['id'], 'name': v['name'], 'full_name': v['full_name'], 'lun': a['lun']}
                            for v, a in zip(vols, acrs)]
        o['volume_count'] = len(vols)
    elif coll == 'initiators':
        o['initiator_group_name'] = S['initiator_groups'][o['initiator_group_id']]['name']
    elif coll == 'access_control_records':
        o = acr_view(o)
    elif coll == 'jobs':
        o.pop('due', None)
        o['percent_complete'] = 100 if o['state'] == 'done' else 0
    return o


# ---------------------------------------------------------------------------------------------
# lists: paging, fields, sortBy, simple filters (query) and advanced filters (POST .../detail)
def text_of(v):
    return '' if v is None else ('true' if v else 'false') if isinstance(v, bool) else str(v)


def num(v):
    try:
        return float(v)
    except (TypeError, ValueError):
        return None


def match(o, f):
    if not isinstance(f, dict):
        raise ApiError(400, 'SM_missing_criteria', 'Filter must be an object')
    op = f.get('operator')
    if op is None:
        raise ApiError(400, 'SM_missing_criteria_operator', 'Filter has no operator')
    if op in ('and', 'or', 'not'):
        crit = f.get('criteria')
        if not isinstance(crit, list) or not crit:
            raise ApiError(400, 'SM_missing_criteria', 'Operator %s needs criteria' % op)
        res = [match(o, c) for c in crit]
        return all(res) if op == 'and' else any(res) if op == 'or' else not any(res)
    field = f.get('fieldName')
    if not field:
        raise ApiError(400, 'SM_missing_criteria_fieldName', 'Filter has no fieldName')
    have, want = o.get(field), f.get('value')
    h, w = text_of(have), text_of(want)
    tests = {
        'equals': lambda: h == w, 'iEquals': lambda: h.lower() == w.lower(),
        'notEqual': lambda: h != w, 'iNotEqual': lambda: h.lower() != w.lower(),
        'contains': lambda: w in h, 'iContains': lambda: w.lower() in h.lower(),
        'startsWith': lambda: h.startswith(w), 'iStartsWith': lambda: h.lower().startswith(w.lower()),
        'endsWith': lambda: h.endswith(w), 'iEndsWith': lambda: h.lower().endswith(w.lower()),
        'inSet': lambda: h in [text_of(x) for x in (want if isinstance(want, list) else w.split(','))],
        'notInSet': lambda: h not in [text_of(x) for x in (want if isinstance(want, list) else w.split(','))],
        'regexp': lambda: re.search(w, h) is not None,
        'greaterThan': lambda: cmp(have, want) > 0, 'greaterOrEqual': lambda: cmp(have, want) >= 0,
        'lessThan': lambda: cmp(have, want) < 0, 'lessOrEqual': lambda: cmp(have, want) <= 0,
        'isNull': lambda: have in (None, ''), 'notNull': lambda: have not in (None, ''),
    }
    if op not in tests:
        raise ApiError(400, 'SM_unsupported_query_operator', 'Unsupported operator ' + str(op), operator=op)
    return tests[op]()


def cmp(a, b):
    x, y = num(a), num(b)
    if x is None or y is None:
        x, y = text_of(a), text_of(b)
    return (x > y) - (x < y)


def listing(coll, query, detail, adv=None):
    q = dict(query)
    start = int(q.pop('startRow', 0) or 0)
    end = q.pop('endRow', None)
    fields = q.pop('fields', None)
    sort = q.pop('sortBy', None)
    q.pop('operationType', None)
    if adv is not None:                    # body of POST .../detail: {"data":filter,"startRow","endRow"}
        start = int(adv.get('startRow') or start)
        end = adv.get('endRow', end)
        flt = adv.get('data')
        if not isinstance(flt, dict) or flt.get('_constructor') != 'AdvancedCriteria':
            raise ApiError(400, 'SM_missing_advanced_criteria_constructor', 'Filter needs _constructor AdvancedCriteria')
    objs = [view(coll, o) for o in S[coll].values()]
    for k, v in q.items():
        objs = [o for o in objs if text_of(o.get(k)) == v]
    if adv is not None:
        objs = [o for o in objs if match(o, flt)]
    for key in reversed(sort.split(',') if sort else []):
        objs.sort(key=lambda o: (num(o.get(key.lstrip('-'))) is None, num(o.get(key.lstrip('-'))) or 0,
                                 text_of(o.get(key.lstrip('-')))), reverse=key.startswith('-'))
    total = len(objs)
    if start > total:
        raise ApiError(400, 'SM_start_row_beyond_total_rows', 'startRow beyond totalRows', startRow=start)
    end = min(total, start + PAGE, int(end) if end not in (None, '') else total)
    if end < start:
        raise ApiError(400, 'SM_start_row_beyond_end_row', 'startRow beyond endRow', startRow=start)
    keys = fields.split(',') if fields else None if detail else ['id', 'name']
    page = [{k: o.get(k) for k in keys if k in o} if keys else o for o in objs[start:end]]
    return 200, {'startRow': start, 'endRow': end, 'totalRows': total, 'data': page}


# ---------------------------------------------------------------------------------------------
# creating, changing and deleting, one function per collection
def pool_of(d):
    if d.get('pool_id'):
        return get('pools', d['pool_id'], 'pool')
    for p in S['pools'].values():
        if p['name'] == d.get('pool_name', 'default'):
            return p
    raise ApiError(404, 'SM_pool_not_found', 'Pool not found', name=d.get('pool_name'))


VOL_ARGS = {'name', 'size', 'description', 'perfpolicy_id', 'reserve', 'warn_level', 'limit', 'snap_reserve',
            'snap_warn_level', 'snap_limit', 'snap_limit_percent', 'online', 'multi_initiator', 'iscsi_target_scope',
            'pool_id', 'pool_name', 'read_only', 'block_size', 'clone', 'base_snap_id', 'agent_type', 'cache_pinned',
            'encryption_cipher', 'app_uuid', 'folder_id', 'metadata', 'dedupe_enabled', 'limit_iops', 'limit_mbps',
            'volcoll_id', 'caching_enabled', 'force', 'inherit_acl', 'owned_by_group_id', 'thinly_provisioned'}


def set_volume(v, d, force):
    for k in ('reserve', 'warn_level', 'limit', 'snap_reserve', 'snap_warn_level', 'snap_limit',
              'snap_limit_percent', 'limit_iops', 'limit_mbps'):
        if k in d:
            v[k] = as_int(d, k, -1)
    if 'size' in d:
        size = as_int(d, 'size', 1)
        if size < v.get('size', 0) and not force:
            raise ApiError(400, 'SM_vol_size_decreased', 'Shrinking a volume needs force', size=size)
        v['size'] = size
    if 'name' in d and d['name'] != v.get('name'):
        check_name(d['name'])
        unique('volumes', d['name'], v.get('id'), pool_id=v['pool_id'])
        v['name'], v['search_name'], v['full_name'] = d['name'], d['name'], v['pool_name'] + ':/' + d['name']
    if 'volcoll_id' in d:
        if d['volcoll_id']:
            get('volume_collections', d['volcoll_id'], 'volume collection')
        v['volcoll_id'] = d['volcoll_id']
    if 'iscsi_target_scope' in d:
        one_of(d, 'iscsi_target_scope', ('volume', 'group'))
    if 'agent_type' in d:
        one_of(d, 'agent_type', ('none', 'smis', 'vvol', 'openstack', 'openstackv2'))
    if 'encryption_cipher' in d:
        one_of(d, 'encryption_cipher', ('none', 'aes_256_xts'))
    if 'metadata' in d:
        v['metadata'] = merge_metadata(v['metadata'], d['metadata'])
    if 'perfpolicy_id' in d:
        pp = get('performance_policies', d['perfpolicy_id'], 'performance policy')
        v['perfpolicy_id'], v['perfpolicy_name'] = pp['id'], pp['name']
    for k in ('online', 'multi_initiator', 'read_only', 'cache_pinned', 'dedupe_enabled', 'caching_enabled',
              'inherit_acl', 'thinly_provisioned'):
        if k in d and not isinstance(d[k], bool):
            raise ApiError(400, 'SM_invalid_arg_value', 'Invalid value for ' + k, arg=k, value=d[k])
    for k in ('description', 'online', 'multi_initiator', 'iscsi_target_scope', 'read_only', 'agent_type',
              'cache_pinned', 'app_uuid', 'dedupe_enabled', 'caching_enabled', 'inherit_acl', 'folder_id',
              'thinly_provisioned', 'encryption_cipher'):
        if k in d:
            v[k] = d[k]
    v['last_modified'] = now()


def create_volumes(d):
    only(d, VOL_ARGS)
    name = check_name(need(d, 'name'))
    pool = pool_of(d)
    unique('volumes', name, pool_id=pool['id'])
    serial, t = uuid.uuid4().hex, now()
    pp = next(iter(S['performance_policies'].values()))
    v = {'id': new_id('volumes'), 'name': name, 'search_name': name, 'full_name': pool['name'] + ':/' + name,
         'description': '', 'size': 0, 'perfpolicy_name': pp['name'], 'perfpolicy_id': pp['id'], 'reserve': 0,
         'warn_level': 80, 'limit': 100, 'snap_reserve': 0, 'snap_warn_level': 0, 'snap_limit': 9223372036854775807,
         'snap_limit_percent': -1, 'online': True, 'owned_by_group': GROUP, 'multi_initiator': False,
         'iscsi_target_scope': 'volume', 'pool_name': pool['name'], 'pool_id': pool['id'], 'read_only': False,
         'serial_number': serial, 'target_name': target_name(None, name, serial),
         'block_size': pp['block_size'], 'clone': False, 'parent_vol_name': '', 'parent_vol_id': '',
         'base_snap_name': '', 'base_snap_id': '', 'replication_role': 'no_replication', 'volcoll_id': '',
         'agent_type': 'none', 'creation_time': t, 'last_modified': t, 'thinly_provisioned': True,
         'cache_policy': 'normal', 'space_usage_level': 'normal', 'total_usage_bytes': 0, 'cache_pinned': False,
         'encryption_cipher': 'none', 'app_uuid': '', 'folder_id': '', 'folder_name': '', 'metadata': [],
         'iscsi_sessions': [], 'fc_sessions': [], 'num_connections': 0, 'num_iscsi_connections': 0,
         'num_fc_connections': 0, 'inherit_acl': False, 'dedupe_enabled': False, 'caching_enabled': True,
         'limit_iops': -1, 'limit_mbps': -1, 'app_category': 'Unassigned', 'usage_valid': True}
    if d.get('clone'):
        snap = get('snapshots', need(d, 'base_snap_id'), 'snapshot')
        parent = S['volumes'][snap['vol_id']]
        for k in ('reserve', 'warn_level', 'limit', 'snap_reserve', 'snap_warn_level', 'snap_limit',
                  'block_size', 'multi_initiator', 'perfpolicy_name', 'perfpolicy_id', 'iscsi_target_scope'):
            v[k] = parent[k]
        v.update(size=snap['size'] // 1048576, clone=True, parent_vol_id=parent['id'], parent_vol_name=parent['name'], base_snap_id=snap['id'],
                 base_snap_name=snap['name'])
    else:
        need(d, 'size')
    if 'block_size' in d:
        v['block_size'] = as_int(d, 'block_size', 512)
    set_volume(v, {k: x for k, x in d.items() if k not in ('name', 'clone', 'base_snap_id')}, True)
    add('volumes', v)
    if v['clone'] and d.get('inherit_acl', True):   # a clone starts with its parent's access
        v['inherit_acl'] = True
        for a in [a for a in S['access_control_records'].values() if a.get('vol_id') == v['parent_vol_id']]:
            create_access_control_records({'vol_id': v['id'], 'initiator_group_id': a['initiator_group_id'],
                                           'apply_to': a['apply_to']})
    return v


def update_volumes(v, d, force):
    only(d, VOL_ARGS - {'clone', 'base_snap_id', 'pool_id', 'pool_name'})
    if 'block_size' in d and d['block_size'] != v['block_size']:
        raise ApiError(400, 'SM_err_arg_change_not_allowed', 'block_size cannot change', arg='block_size')
    set_volume(v, d, force)


def delete_volumes(v, force):
    if v['online']:
        raise ApiError(409, 'SM_ebusy', 'Volume %s is online' % v['name'], name=v['name'])
    if v['volcoll_id']:
        raise ApiError(409, 'SM_vol_assoc_volcoll', 'Volume %s is in a volume collection' % v['name'], name=v['name'])
    snaps = [s for s in S['snapshots'].values() if s['vol_id'] == v['id']]
    if any(c['base_snap_id'] in [s['id'] for s in snaps] for c in S['volumes'].values()):
        raise ApiError(409, 'SM_vol_has_clone', 'Volume %s has clones' % v['name'], name=v['name'])
    if any(s['online'] for s in snaps):
        raise ApiError(409, 'SM_vol_has_online_snap', 'Volume %s has online snapshots' % v['name'], name=v['name'])
    for s in snaps:
        delete_snapshots(s, True)
    for a in list(S['access_control_records'].values()):
        if a.get('vol_id') == v['id']:
            del S['access_control_records'][a['id']]
    del S['volumes'][v['id']]


def action_volumes(vid, name, d):
    if vid is None and name == 'bulk_set_online_and_offline':
        only(d, {'vol_ids', 'online'})
        ids, online = need(d, 'vol_ids'), d.get('online')
        if not isinstance(ids, list) or not isinstance(online, bool):
            raise ApiError(400, 'SM_invalid_arg_value', 'vol_ids must be a list and online a boolean', arg='vol_ids')
        vols = [get('volumes', i, 'volume') for i in ids]
        for v in vols:
            v['online'], v['last_modified'] = online, now()
        return 200, {'data': {'vol_ids': ids, 'online': online}}
    if vid is not None and name == 'restore':
        only(d, {'id', 'base_snap_id'})
        v, snap = get('volumes', vid, 'volume'), get('snapshots', need(d, 'base_snap_id'), 'snapshot')
        if snap['vol_id'] != v['id']:
            raise ApiError(400, 'SM_invalid_arg_value', 'Snapshot is not of this volume', arg='base_snap_id')
        if v['online']:
            raise ApiError(409, 'SM_err_vol_not_offline_on_restore', 'Volume must be offline to restore')
        v['size'], v['last_modified'] = snap['size'] // 1048576, now()
        return 200, {'data': {}}
    raise ApiError(404, 'SM_no_action_found', 'No action %s on volumes' % name, action=name)


SNAP_ARGS = {'name', 'description', 'vol_id', 'online', 'writable', 'app_uuid', 'metadata', 'agent_type',
             'expiry_after', 'force'}


def make_snapshot(vol, name, d, sc=None):
    unique('snapshots', name, vol_id=vol['id'])
    serial, t = uuid.uuid4().hex, now()
    s = {'id': new_id('snapshots'), 'name': name, 'description': d.get('description', ''), 'size': vol['size'] * 1048576,
         'vol_name': vol['name'], 'vol_id': vol['id'], 'pool_name': vol['pool_name'],
         'snap_collection_id': sc['id'] if sc else '', 'online': bool(d.get('online', False)),
         'writable': bool(d.get('writable', False)), 'origin_name': GROUP, 'is_replica': False,
         'is_unmanaged': False, 'is_manually_managed': True, 'serial_number': serial,
         'target_name': target_name(vol['name'], name, serial),
         'creation_time': t, 'last_modified': t, 'schedule_name': '', 'schedule_id': '',
         'app_uuid': d.get('app_uuid', ''), 'metadata': check_metadata(d.get('metadata', [])),
         'agent_type': d.get('agent_type', 'none'), 'expiry_after': d.get('expiry_after', 0),
         'new_data_valid': True, 'new_data_compressed_bytes': 0, 'new_data_uncompressed_bytes': 0}
    return add('snapshots', s)


def create_snapshots(d):
    only(d, SNAP_ARGS)
    vol = get('volumes', need(d, 'vol_id'), 'volume')
    return make_snapshot(vol, check_name(need(d, 'name')), d)


def plain_update(coll, o, d, allowed, scope):
    only(d, allowed)
    if 'name' in d and d['name'] != o['name']:
        unique(coll, check_name(d['name']), o['id'], **{scope: o[scope]})
    if 'metadata' in d:
        d['metadata'] = merge_metadata(o['metadata'], d['metadata'])
    o.update({k: v for k, v in d.items() if k != 'force'}, last_modified=now())


def update_snapshots(s, d, force):
    plain_update('snapshots', s, d, {'name', 'description', 'online', 'writable', 'app_uuid', 'metadata',
                                     'expiry_after', 'force'}, 'vol_id')


def delete_snapshots(s, force):
    if any(v['base_snap_id'] == s['id'] for v in S['volumes'].values()):
        raise ApiError(409, 'SM_snap_has_clone', 'Snapshot %s has clones' % s['name'], name=s['name'])
    for a in list(S['access_control_records'].values()):
        if a.get('snap_id') == s['id']:
            del S['access_control_records'][a['id']]
    del S['snapshots'][s['id']]


SC_ARGS = {'name', 'description', 'volcoll_id', 'is_external_trigger', 'vol_snap_attr_list', 'replicate',
           'replicate_to', 'start_online', 'allow_writes', 'disable_appsync', 'snap_verify',
           'skip_db_consistency_check', 'invoke_on_upstream_partner', 'agent_type', 'expiry_after', 'metadata', 'force'}


def create_snapshot_collections(d):
    only(d, SC_ARGS)
    vc = get('volume_collections', need(d, 'volcoll_id'), 'volume collection')
    name = check_name(need(d, 'name'))
    unique('snapshot_collections', name, volcoll_id=vc['id'])
    vols = [v for v in S['volumes'].values() if v['volcoll_id'] == vc['id']]
    for v in vols:
        unique('snapshots', name, vol_id=v['id'])
    md = check_metadata(d.get('metadata', []))
    attrs = {a.get('vol_id'): dict(a, metadata=check_metadata(a.get('metadata', [])))
             for a in d.get('vol_snap_attr_list') or []}
    appsync = vc.get('app_sync', 'none') != 'none' and not d.get('disable_appsync')
    t = now()
    sc = add('snapshot_collections', {
        'id': new_id('snapshot_collections'), 'name': name, 'description': d.get('description', ''),
        'volcoll_name': vc['name'], 'volcoll_id': vc['id'], 'origin_name': GROUP, 'is_replica': False,
        'is_complete': not appsync, 'is_manual': True, 'is_external_trigger': bool(d.get('is_external_trigger')),
        'is_unmanaged': False, 'is_manually_managed': True, 'creation_time': t, 'last_modified': t,
        'replicate': bool(d.get('replicate')), 'start_online': bool(d.get('start_online')),
        'allow_writes': bool(d.get('allow_writes')), 'disable_appsync': bool(d.get('disable_appsync')),
        'snap_verify': bool(d.get('snap_verify')), 'skip_db_consistency_check': bool(d.get('skip_db_consistency_check')),
        'agent_type': d.get('agent_type', 'none'), 'expiry_after': d.get('expiry_after', 0),
        'metadata': md, 'sched_id': '', 'sched_name': ''})
    for v in vols:
        a = attrs.get(v['id'], {})
        make_snapshot(v, name, {'description': sc['description'], 'online': sc['start_online'],
                                'writable': sc['allow_writes'], 'metadata': a.get('metadata', []),
                                'app_uuid': a.get('app_uuid', ''), 'agent_type': sc['agent_type']}, sc)
    if appsync:                             # the application's writer is asked first: the reply is a job
        job = add('jobs', {'id': new_id('jobs'), 'name': 'snap_volcoll ' + name, 'description': 'Snapshot of ' + vc['name'],
                           'op_type': 'snap_volcoll', 'type': 'simple', 'object_id': sc['id'], 'state': 'inprogress',
                           'creation_time': t, 'last_modified': t, 'due': time.time() + JOB_SECONDS})
        raise ApiError(202, 'SM_async_job_id', 'Job id for the asynchronous operation', job_id=job['id'])
    return sc


def update_snapshot_collections(sc, d, force):
    plain_update('snapshot_collections', sc, d, {'name', 'description', 'replicate', 'expiry_after', 'metadata',
                                                 'force'}, 'volcoll_id')


def delete_snapshot_collections(sc, force):
    snaps = [s for s in S['snapshots'].values() if s['snap_collection_id'] == sc['id']]
    for s in snaps:
        if any(v['base_snap_id'] == s['id'] for v in S['volumes'].values()):
            raise ApiError(409, 'SM_snap_has_clone', 'Snapshot %s has clones' % s['name'], name=s['name'])
    for s in snaps:
        delete_snapshots(s, force)
    del S['snapshot_collections'][sc['id']]


VC_ARGS = {'name', 'description', 'prottmpl_id', 'repl_priority', 'replication_type', 'app_sync', 'app_server',
           'app_id', 'app_cluster_name', 'app_service_name', 'vcenter_hostname', 'vcenter_username',
           'vcenter_password', 'agent_hostname', 'agent_username', 'agent_password', 'is_standalone_volcoll',
           'metadata', 'force'}


def set_volcoll(vc, d):
    if 'name' in d and d['name'] != vc.get('name'):
        unique('volume_collections', check_name(d['name'], 64), vc.get('id'))
    for k, values in (('app_sync', ('none', 'vss', 'vmware', 'generic')), ('repl_priority', ('normal', 'high')),
                      ('replication_type', ('periodic_snapshot', 'synchronous')),
                      ('app_id', ('inval', 'exchange', 'exchange_dag', 'hyperv', 'sql2005', 'sql2008', 'sql2012',
                                  'sql2014', 'sql2016', 'sql2017'))):
        if k in d:
            one_of(d, k, values)
    if 'metadata' in d:
        d['metadata'] = merge_metadata(vc['metadata'], d['metadata'])
    vc.update({k: v for k, v in d.items() if k not in ('force', 'vcenter_password', 'agent_password')},
              last_modified_time=now())


def create_volume_collections(d):
    only(d, VC_ARGS)
    t = now()
    vc = {'id': new_id('volume_collections'), 'name': None, 'full_name': '', 'search_name': '', 'description': '',
          'repl_priority': 'normal', 'replication_type': 'periodic_snapshot', 'app_sync': 'none', 'app_server': '',
          'app_cluster_name': '', 'app_service_name': '', 'creation_time': t, 'last_modified_time': t,
          'schedule_list': [], 'protection_type': 'local', 'is_standalone_volcoll': False, 'metadata': [],
          'synchronous_replication_type': 'not_applicable', 'synchronous_replication_state': 'not_applicable'}
    need(d, 'name')
    set_volcoll(vc, d)
    vc['full_name'] = vc['search_name'] = vc['name']
    return add('volume_collections', vc)


def update_volume_collections(vc, d, force):
    only(d, VC_ARGS)
    set_volcoll(vc, d)


def delete_volume_collections(vc, force):
    if any(v['volcoll_id'] == vc['id'] for v in S['volumes'].values()):
        raise ApiError(409, 'SM_vol_assoc_volcoll', 'Volume collection %s has volumes' % vc['name'], name=vc['name'])
    for sc in list(S['snapshot_collections'].values()):
        if sc['volcoll_id'] == vc['id']:
            delete_snapshot_collections(sc, force)
    del S['volume_collections'][vc['id']]


IG_ARGS = {'name', 'description', 'access_protocol', 'host_type', 'target_subnets', 'iscsi_initiators',
           'fc_initiators', 'app_uuid', 'metadata', 'force'}


def set_igroup(g, d):
    if 'name' in d and d['name'] != g.get('name'):
        unique('initiator_groups', check_name(d['name'], 64), g.get('id'))
    if 'target_subnets' in d:
        labels = {s['label']: s for s in S['subnets'].values()}
        for ts in d['target_subnets']:
            if (ts.get('label') or '') not in labels and ts.get('id') not in S['subnets']:
                raise ApiError(400, 'SM_no_subnet_with_label', 'No subnet ' + str(ts.get('label')), label=ts.get('label'))
        d['target_subnets'] = [{'id': (labels.get(ts.get('label')) or S['subnets'][ts['id']])['id'],
                                'label': (labels.get(ts.get('label')) or S['subnets'][ts['id']])['label']}
                               for ts in d['target_subnets']]
    if 'metadata' in d:
        d['metadata'] = merge_metadata(g['metadata'], d['metadata'])
    g.update({k: v for k, v in d.items() if k not in ('force', 'iscsi_initiators', 'fc_initiators')},
             last_modified=now())


def create_initiator_groups(d):
    only(d, IG_ARGS)
    need(d, 'name')
    one_of(d, 'access_protocol', ('iscsi', 'fc'))
    t = now()
    g = {'id': new_id('initiator_groups'), 'description': '', 'host_type': 'auto', 'target_subnets': [],
         'fc_tdz_ports': [], 'app_uuid': '', 'metadata': [], 'creation_time': t, 'num_connections': 0}
    set_igroup(g, d)
    g['full_name'] = g['search_name'] = g['name']
    inits = d.get('iscsi_initiators' if d['access_protocol'] == 'iscsi' else 'fc_initiators') or []
    add('initiator_groups', g)
    for i in inits:
        create_initiators(dict({k: v for k, v in i.items() if k in ('label', 'iqn', 'ip_address', 'wwpn', 'alias')},
                               access_protocol=g['access_protocol'], initiator_group_id=g['id']))
    return g


def update_initiator_groups(g, d, force):
    only(d, IG_ARGS - {'access_protocol', 'iscsi_initiators', 'fc_initiators'})
    set_igroup(g, d)


def delete_initiator_groups(g, force):
    if any(a.get('initiator_group_id') == g['id'] for a in S['access_control_records'].values()):
        raise ApiError(409, 'SM_ebusy', 'Initiator group %s has access control records' % g['name'], name=g['name'])
    for i in list(S['initiators'].values()):
        if i['initiator_group_id'] == g['id']:
            del S['initiators'][i['id']]
    del S['initiator_groups'][g['id']]


def create_initiators(d):
    only(d, {'access_protocol', 'initiator_group_id', 'label', 'iqn', 'ip_address', 'alias', 'wwpn', 'chapuser_id',
             'override_existing_alias', 'force'})
    g = get('initiator_groups', need(d, 'initiator_group_id'), 'initiator group')
    if one_of(d, 'access_protocol', ('iscsi', 'fc')) != g['access_protocol']:
        raise ApiError(400, 'SM_incompatible_initiator_access_protocol', 'Initiator protocol differs from its group')
    t = now()
    i = {'id': new_id('initiators'), 'access_protocol': d['access_protocol'], 'initiator_group_id': g['id'],
         'creation_time': t, 'last_modified': t}
    if d['access_protocol'] == 'iscsi':
        iqn = need(d, 'iqn')
        if not re.match(r'^(iqn\.\d{4}-\d{2}\.[^\s]+|eui\.[0-9A-Fa-f]{16}|naa\.[0-9A-Fa-f]+)$', iqn):
            raise ApiError(400, 'SM_invalid_initiator_iqn', 'Invalid IQN ' + iqn, iqn=iqn)
        key, label = ('iqn', iqn.lower()), d.get('label') or iqn
        i.update(iqn=iqn, label=label[:64], ip_address=d.get('ip_address') or '*')
    else:
        wwpn = need(d, 'wwpn').lower()
        if not re.match(r'^([0-9a-f]{2}:){7}[0-9a-f]{2}$', wwpn):
            raise ApiError(400, 'SM_invalid_initiator_wwpn', 'Invalid WWPN ' + wwpn, wwpn=wwpn)
        key = ('wwpn', wwpn)
        i.update(wwpn=wwpn, alias=d.get('alias', ''))
    if any((o.get(key[0]) or '').lower() == key[1] for o in S['initiators'].values() if o['initiator_group_id'] == g['id']):
        raise ApiError(409, 'SM_eexist', 'Initiator %s already in the group' % key[1], name=key[1])
    return add('initiators', i)


def update_initiators(i, d, force):
    raise ApiError(405, 'SM_no_operation_found', 'Initiators cannot be changed')


def delete_initiators(i, force):
    del S['initiators'][i['id']]


APPLY = {'both': {'volume', 'snapshot'}, 'volume': {'volume'}, 'snapshot': {'snapshot'}, 'pe': {'pe'},
         'vvol_volume': {'vvol_volume'}, 'vvol_snapshot': {'vvol_snapshot'}}


def create_access_control_records(d):
    only(d, {'apply_to', 'chap_user_id', 'initiator_group_id', 'lun', 'vol_id', 'pe_id', 'snap_id', 'pe_ids', 'force'})
    if not d.get('vol_id') and not d.get('snap_id'):
        need(d, 'vol_id')
    vol = get('volumes', d['vol_id'], 'volume') if d.get('vol_id') else None
    snap = get('snapshots', d['snap_id'], 'snapshot') if d.get('snap_id') else None
    if d.get('chap_user_id'):               # the stand-in keeps no CHAP users
        raise ApiError(404, 'SM_enoent', 'CHAP user not found', id=d['chap_user_id'])
    gid = d.get('initiator_group_id') or ''
    if gid:
        get('initiator_groups', gid, 'initiator group')
    apply_to = d.get('apply_to', 'both' if vol else 'snapshot')
    one_of({'apply_to': apply_to}, 'apply_to', APPLY)
    for a in S['access_control_records'].values():
        if (a.get('vol_id') or '') == (d.get('vol_id') or '') and (a.get('snap_id') or '') == (d.get('snap_id') or '') and \
                (a.get('initiator_group_id') or '') == gid and APPLY[a['apply_to']] & APPLY[apply_to]:
            raise ApiError(409, 'SM_eexist', 'Access control record for this volume and initiator group exists',
                           id=a['id'])
    target = vol or S['volumes'][snap['vol_id']]
    if target['iscsi_target_scope'] == 'group':   # one group target: LUNs must differ between volumes
        used = {a['lun'] for a in S['access_control_records'].values()
                if a.get('vol_id') and a['vol_id'] != target['id'] and
                S['volumes'][a['vol_id']]['iscsi_target_scope'] == 'group'}
        same = [a['lun'] for a in S['access_control_records'].values() if a.get('vol_id') == target['id']]
        lun = as_int(d, 'lun', 0) if 'lun' in d else same[0] if same else min(set(range(len(used) + 1)) - used)
        if lun in used:
            raise ApiError(409, 'SM_in_use_lun', 'LUN %d is in use' % lun, lun=lun)
    else:
        lun = 0
    t = now()
    return add('access_control_records', {
        'id': new_id('access_control_records'), 'apply_to': apply_to, 'chap_user_id': d.get('chap_user_id', ''),
        'initiator_group_id': gid, 'lun': lun, 'vol_id': d.get('vol_id', ''), 'snap_id': d.get('snap_id', ''),
        'pe_id': '', 'creation_time': t, 'last_modified': t})


def update_access_control_records(a, d, force):
    raise ApiError(405, 'SM_no_operation_found', 'Access control records cannot be changed')


def delete_access_control_records(a, force):
    del S['access_control_records'][a['id']]


def delete_tokens(t, force):
    del S['tokens'][t['id']]


def create_tokens(d, client_ip):
    only(d, {'username', 'password', 'app_name', 'sdk_name', 'source_ip'})
    if d.get('username') != USER or d.get('password') != PASSWORD:
        raise ApiError(401, 'SM_http_unauthorized', 'Invalid user name or password', user=d.get('username', ''))
    t = now()
    return add('tokens', {'id': new_id('tokens'), 'session_token': uuid.uuid4().hex, 'username': USER,
                          'app_name': d.get('app_name', ''), 'sdk_name': d.get('sdk_name', ''),
                          'source_ip': client_ip, 'creation_time': t, 'last_modified': t,
                          'expiry_time': t + TOKEN_IDLE})


def advance_jobs():
    for j in S['jobs'].values():
        if j['state'] == 'inprogress' and time.time() >= j['due']:
            sc = S['snapshot_collections'].get(j['object_id'])
            if sc:
                sc['is_complete'] = True
            j.update(state='done', result='succeeded', completion_time=now(), last_modified=now())


# ---------------------------------------------------------------------------------------------
# the side door for the host stand-in
def discovery(q):
    portal, initiator = q.get('portal'), q.get('initiator')
    if not portal or not initiator:
        raise ApiError(400, 'SM_missing_arg', 'portal and initiator are needed', arg='portal')
    targets = {}
    if portal.split(':')[0] == DISCOVERY_IP:
        group_target = next(iter(S['groups'].values()))['group_target_name']
        for a in S['access_control_records'].values():
            g = S['initiator_groups'].get(a.get('initiator_group_id') or '')
            if g and not any(i.get('iqn', '').lower() == initiator.lower() for i in S['initiators'].values()
                             if i['initiator_group_id'] == g['id']):
                continue
            vol = S['volumes'].get(a.get('vol_id') or '') or S['volumes'].get(
                (S['snapshots'].get(a.get('snap_id') or '') or {}).get('vol_id', ''))
            if not vol:
                continue
            items = [vol] if a.get('vol_id') and 'volume' in APPLY[a['apply_to']] else []
            items += [s for s in S['snapshots'].values() if s['online'] and 'snapshot' in APPLY[a['apply_to']]
                      and (s['id'] == a.get('snap_id') or (a.get('vol_id') and s['vol_id'] == vol['id']))]
            for o in items:
                if not o['online']:
                    continue
                grouped = o is vol and vol['iscsi_target_scope'] == 'group'   # snapshots keep their own target
                name = group_target if grouped else o['target_name']
                t = targets.setdefault(name, {'name': name, 'portal': '%s:%d' % (DISCOVERY_IP, ISCSI_PORT), 'luns': [],
                                              'scope': 'group' if grouped else 'volume'})
                lun = {'lun': a['lun'] if grouped else 0, 'serial': o['serial_number'], 'volume': vol['name'],
                       'size': o['size'] * (1048576 if o is vol else 1)}
                if o is not vol:
                    lun['snapshot'] = o['name']
                # the volume whose blocks the LUN starts from: a snapshot's volume, a clone's parent
                data_of = vol if o is not vol else S['volumes'].get(vol.get('parent_vol_id') or '')
                if data_of:
                    lun['data_of'] = data_of['serial_number']
                if lun['serial'] not in [x['serial'] for x in t['luns']]:
                    t['luns'].append(lun)
    g, a = next(iter(S['groups'].values())), next(iter(S['arrays'].values()))
    return 200, {'group': {'name': g['name'], 'id': g['id']}, 'version': VERSION, 'array': a['name'],
                 'targets': list(targets.values())}


# ---------------------------------------------------------------------------------------------
CRUD = {'volumes', 'volume_collections', 'snapshots', 'snapshot_collections', 'initiator_groups', 'initiators',
        'access_control_records'}


def handle(method, path, query, body, headers, client_ip):
    parts = [p for p in path.split('/') if p]
    advance_jobs()
    if parts[:3] == ['stub', 'iscsi', 'discovery'] and method == 'GET':
        return discovery(query)
    if parts == ['versions'] and method == 'GET':
        return 200, {'data': [{'name': 'v1', 'software_version': VERSION}]}
    if len(parts) < 2 or parts[0] != 'v1' or parts[1] not in COLLS:
        raise ApiError(404, 'SM_no_method_for_URL_pattern', 'No such resource ' + path, path=path)
    coll, rest = parts[1], parts[2:]
    if method == 'POST' and coll == 'tokens' and not rest:
        return 201, {'data': create_tokens(norm(body).get('data') or {}, client_ip)}
    tok = next((t for t in S['tokens'].values() if t['session_token'] == headers.get('X-Auth-Token')), None)
    if tok and tok['expiry_time'] < now():
        del S['tokens'][tok['id']]
        tok = None
    if tok is None:
        raise ApiError(401, 'SM_http_unauthorized', 'Missing, invalid or expired session token')
    tok['last_modified'], tok['expiry_time'] = now(), now() + TOKEN_IDLE
    force = query.get('force') == 'true'
    if method == 'GET' and rest in ([], ['detail']):
        return listing(coll, query, rest == ['detail'])
    if method == 'POST' and rest == ['detail']:
        return listing(coll, query, True, body)
    data = norm(body).get('data') if isinstance(body, dict) else None
    if method in ('POST', 'PUT') and not isinstance(data, dict):
        raise ApiError(400, 'SM_missing_arg', 'Request body needs a data object', arg='data')
    if method == 'POST' and (rest[:1] == ['actions'] or rest[1:2] == ['actions']) and len(rest) in (2, 3):
        if coll != 'volumes':
            raise ApiError(404, 'SM_no_action_found', 'No action %s on %s' % (rest[-1], coll), action=rest[-1])
        return action_volumes(rest[0] if len(rest) == 3 else None, rest[-1], data)
    if method == 'POST' and not rest and coll in CRUD:
        return 201, {'data': view(coll, globals()['create_' + coll](data))}
    if len(rest) == 1:
        obj = get(coll, rest[0])
        if method == 'GET':
            return 200, {'data': view(coll, obj)}
        if method == 'PUT' and coll in CRUD:
            globals()['update_' + coll](obj, data, force)
            return 200, {'data': view(coll, obj)}
        if method == 'DELETE' and (coll in CRUD or coll == 'tokens'):
            globals()['delete_' + coll](obj, force)
            return 200, {}
    raise ApiError(405, 'SM_no_operation_found', '%s is not supported on %s' % (method, path))


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def answer(self):
        u = urlsplit(self.path)
        query = dict(parse_qsl(u.query, keep_blank_values=True))
        n = int(self.headers.get('Content-Length') or 0)
        raw = self.rfile.read(n) if n else b''
        with LOCK:
            before = json.dumps(S, sort_keys=True) if self.command != 'GET' else None
            try:
                try:
                    body = json.loads(raw) if raw.strip() else {}
                except ValueError:
                    raise ApiError(400, 'SM_invalid_arg', 'Request body is not JSON')
                status, out = handle(self.command, u.path, query, body, self.headers, self.client_address[0])
            except ApiError as e:
                status, out = e.status, e.body
            except Exception as e:           # a fault of the stand-in itself: say so, keep serving
                import traceback
                traceback.print_exc()
                status, out = 500, ApiError(500, 'SM_internal', 'Stand-in error: %r' % e).body
            if before is not None and status >= 400:        # a refused request changes nothing
                S.clear()
                S.update(json.loads(before))
            elif before is not None and before != json.dumps(S, sort_keys=True):
                save()
        if status >= 400:
            self.log_message('%s', json.dumps(out['messages'][0]))
        data = json.dumps(out).encode()
        self.send_response(status)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = do_PUT = do_DELETE = answer

    def log_message(self, fmt, *args):
        sys.stderr.write('%s %s\n' % (time.strftime('%H:%M:%S'), fmt % args))


def portal():
    """The iSCSI portal on the discovery IP: connections are accepted and closed, so that a host's
    reachability check (a TCP connect) finds the group. No iSCSI is spoken."""
    try:
        srv = socket.create_server((DISCOVERY_IP, ISCSI_PORT))
    except OSError as e:
        sys.stderr.write('iSCSI portal %s:%d not served: %s\n' % (DISCOVERY_IP, ISCSI_PORT, e))
        return
    while True:
        srv.accept()[0].close()


def main():
    os.makedirs(DIR, exist_ok=True)
    load()
    threading.Thread(target=portal, daemon=True).start()
    ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    ctx.load_cert_chain(os.path.join(DIR, 'cert.pem'), os.path.join(DIR, 'key.pem'))
    srv = ThreadingHTTPServer((ADDRESS, PORT), Handler)
    srv.socket = ctx.wrap_socket(srv.socket, server_side=True, do_handshake_on_connect=False)
    sys.stderr.write('array stand-in on https://%s:%d, state in %s\n' % (ADDRESS, PORT, DIR))
    srv.serve_forever()


if __name__ == '__main__':
    main()
